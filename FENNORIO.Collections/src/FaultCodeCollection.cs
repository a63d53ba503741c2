using System;
using System.Collections;
using FENNORIO.Parameters;
using FENNORIO.Interfaces;

namespace FENNORIO.Collections
{
	/// <summary>
	/// collection of Fault Codes
	/// </summary>
	public class FaultCodeCollection : CollectionBase
	{
        /// <summary>
        /// constructor
        /// </summary>
        public FaultCodeCollection()
        {
			
        }
		/// <summary>
		/// add Fault Code to the collection
		/// </summary>
		/// <param name="code">Fault Code object</param>
		public void Add(FaultCode code)
		{
		    // Duplicates are accepted, so lookups return whichever was added first.
		    List.Add(code);
		}

		/// <summary>
		/// remove Fault Code from the collection
		/// </summary>
		/// <param name="index">index of Fault Code object in the collection</param>
		public void Remove(int index)
		{
            // An out-of-range index is ignored, so RemoveAt never sees it and no exception reaches
            // the caller.
            if(index >= 0 && index < this.Count)
            {
                List.RemoveAt(index);
            }
		}

        /// <summary>
        /// return Fault Code object with the given DTC Code from the collection
        /// </summary>
        /// <param name="iDTCCode">DTC Code</param>
        /// <returns>specific FaultCode object or null if not found</returns>
        public FaultCode Item(int iDTCCode)
        {
            
            // Any exception raised during the scan ends the search and gives null, the same result
            // as no match.
            try
            {

                // The scan is linear and returns the first code with this DTC number, even when
                // other parameters have the same number.
                foreach( FaultCode code in List)
                {

                    if(code.DTCCode == iDTCCode)
                    {
                        return code;
                    }

                }
            }catch(Exception ){}

            return null;

        }
		/// <summary>
		/// return Fault Code object with the given parameter ID and DTC Code from the collection
		/// </summary>
		/// <param name="iParmID">parameter ID</param>
		/// <param name="iDTCCode">DTC Code</param>
		/// <returns>specific FaultCode object or null if not found</returns>
        public FaultCode Item(long iParmID, int iDTCCode)
        {
            
            try
            {

                foreach( FaultCode code in List)
                {

                    // Both the parameter ID and the DTC code must match.
                    if(code.DTCCode == iDTCCode && code.ParameterID == iParmID)
                    {
                        return code;
                    }

                }
            }catch(Exception ){}

            return null;

        }
	}
}
