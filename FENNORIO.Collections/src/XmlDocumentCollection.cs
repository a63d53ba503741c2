using System;
using System.Collections;
using System.Xml;

namespace FENNORIO.Collections {
	/// <summary>
	/// A typed list of XmlDocument that raises no events of its own.
	/// </summary>
	public class XmlDocumentCollection : CollectionBase	{
		#region Constructor Overloads
		// There is really only one constructor for this collection class - the default
		public XmlDocumentCollection() { }
		#endregion Constructor Overloads
	
		#region Method Declarations
	
		public void Add(XmlDocument newDocument) { this.List.Add( newDocument ); }
	
		/// <summary>
		/// An index below 0 or at or past Count is silently ignored instead of throwing.
		/// </summary>
		public void Remove(int index) { 
			// Check to see if there is a document at the supplied index. 
			if(index > Count - 1 || index < 0){
				// If no document exists at the supplied index just exit.
			}else{
				this.List.RemoveAt(index);
			}
		}
		
		/// <summary>
		/// Throws if the index is out of range.
		/// </summary>
		public XmlDocument Item( int Index ) { return (XmlDocument)List[Index]; }
		#endregion Method Declarations
	}
}
