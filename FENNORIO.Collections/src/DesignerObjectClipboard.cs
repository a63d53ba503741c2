using System;
using System.Collections;
using System.Xml;

namespace FENNORIO.Collections {
	/// <summary>
	/// Holds copied XML documents and raises PasteEnabled or PasteDisabled after every Add or
	/// Remove, based on whether any documents remain.
	/// </summary>
	public class DesignerObjectClipboard : CollectionBase	{
		#region Member and Collection Declarations
		#region Event Handler Declarations
		public event EventHandler PasteEnabled;
		public event EventHandler PasteDisabled;
		#endregion Event Handler Declarations
		#endregion Member and Collection Declarations
		#region Event Handler Defintions
		protected virtual void OnPasteEnabled(EventArgs e) { if(PasteEnabled != null) this.PasteEnabled(this, e); }
		protected virtual void OnPasteDisabled(EventArgs e) { if(PasteDisabled != null) this.PasteDisabled(this, e); }
		#endregion Event Handler Defintions
		#region Constructor Overloads
		// There is really only one constructor for this collection class - the default
		public DesignerObjectClipboard() { }
		#endregion Constructor Overloads
	
		#region Method Declarations
	
		public void Add(XmlDocument doc) { 
			this.List.Add(doc);
			this.MenuHandler();
		}

		/// <summary>
		/// An out-of-range index removes nothing, but the paste event is still raised, so listeners
		/// may get the same state twice.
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

		public XmlDocument Item( int index ) { return (XmlDocument)List[index]; }

		#region Helper methods
		/// <summary>
		/// Fires on every change, not only when the state flips.
		/// </summary>
		private void MenuHandler(){
			// Check to see if there are items in the clipboard, if there are enable paste if not disable paste.
			if(this.List.Count > 0){
				this.OnPasteEnabled(EventArgs.Empty);
			}else{
				this.OnPasteDisabled(EventArgs.Empty);
			}
		}
		#endregion Helper methods
		#endregion Method Declarations
	}
}
