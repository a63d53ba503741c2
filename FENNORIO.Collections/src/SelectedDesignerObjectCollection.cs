using System;
using System.Collections;
using FENNORIO.Interfaces;

namespace FENNORIO.Collections {
	public class SelectedDesignerObjectCollection : CollectionBase	{
		#region Member and Collection Declarations
		#region Event Handler Declarations
		public event EventHandler CopyEnabled;
		public event EventHandler CopyDisabled;
		public event EventHandler RemoveEnabled;
		public event EventHandler RemoveDisabled;
		public event EventHandler PropertiesEnabled;
		public event EventHandler PropertiesDisabled;
		#endregion Event Handler Declarations
		#endregion Member and Collection Declarations
		#region Event Handler Defintions
		protected virtual void OnCopyEnabled(EventArgs e) { if(CopyEnabled != null) this.CopyEnabled(this, e); }
		protected virtual void OnCopyDisabled(EventArgs e) { if(CopyDisabled != null) this.CopyDisabled(this, e); }

		protected virtual void OnRemoveEnabled(EventArgs e) { if(RemoveEnabled != null) this.RemoveEnabled(this, e); }
		protected virtual void OnRemoveDisabled(EventArgs e) { if(RemoveDisabled != null) this.RemoveDisabled(this, e); }

		protected virtual void OnPropertiesEnabled(EventArgs e) { if(PropertiesEnabled != null) this.PropertiesEnabled(this, e); }
		protected virtual void OnPropertiesDisabled(EventArgs e) { if(PropertiesDisabled != null) this.PropertiesDisabled(this, e); }
		#endregion Event Handler Defintions
		#region Constructor Overloads
		// There is really only one constructor for this collection class - the default
		public SelectedDesignerObjectCollection() { }
		#endregion Constructor Overloads
	
		#region Method Declarations
	
		/// <summary>
		/// Every Add leaves at least one item, so copy and remove are always enabled afterwards.
		/// </summary>
		public void Add(ISelectableDesignerObject sdo) { 
			this.List.Add(sdo);
			this.MenuHandler();
		}

		/// <summary>
		/// An out-of-range index is ignored, but MenuHandler still runs so the menu state is
		/// re-announced.
		/// </summary>
		public void Remove(int index) { 
			// Check to see if there is a design object at the supplied index. 
			if(index > Count - 1 || index < 0){
				// If no design object exists at the supplied index just exit.
			}else{
				this.List.RemoveAt(index);
			}
			this.MenuHandler();
		}

		/// <summary>
		/// Hides CollectionBase.Clear so that clearing also disables copy, remove and properties.
		/// </summary>
		public new void Clear() { this.List.Clear(); this.MenuHandler(); }
		
		public ISelectableDesignerObject Item( int index ) { return (ISelectableDesignerObject)List[index]; }

		#region Helper methods
		/// <summary>
		/// Raises one event per command on every call, whether or not the state changed. Copy and
		/// remove need at least one item. Properties needs exactly one item, so with 0 or 2 or more
		/// it is disabled.
		/// </summary>
		private void MenuHandler(){
			// Check to see if there are items in the collection, if there are no items disable the remove and copy menu items
			// otherwise enable them.
			if(this.List.Count > 0){
				this.OnRemoveEnabled(EventArgs.Empty);
				this.OnCopyEnabled(EventArgs.Empty);
			}else{
				this.OnRemoveDisabled(EventArgs.Empty);
				this.OnCopyDisabled(EventArgs.Empty);
			}
			
			// Check to see if there is only one item in the collection, if so enable the Properties
			// menu item, otherwise disable it.
			if(this.List.Count == 1){
				this.OnPropertiesEnabled(EventArgs.Empty);
			}else{
				this.OnPropertiesDisabled(EventArgs.Empty);
			}
		}
		#endregion Helper methods
		#endregion Method Declarations
	}
}
