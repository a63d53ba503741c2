using System;
using System.Collections;

namespace FENNORIO.Parameters
{
    /// <summary>
    /// To hold the Circular buffer details
    /// </summary>
    /// <remarks>all abscissa will follow axix 1 , and all ordinate will follow axis 2</remarks>
    public class ECMParameterAxisCollection : CollectionBase
    {
        /// <summary>
        /// event to declare table value change
        /// </summary>
        public event EventHandler AxisChanged;

        /// <summary>
        /// add the Axis to List
        /// </summary>
        /// <param name="Axis">instance being the Axis</param>
        public void Add(ECMParameterAxis Axis)
        {
            // AxisChanged fires after every Add, including when the same axis is added twice or
            // the axis is null.
            List.Add(Axis);
            OnAxisChanged(EventArgs.Empty);
        }

        /// <summary>
        /// remove an Axis from list
        /// </summary>
        /// <param name="index">instance being the specific table index</param>
        public void Remove(int index)
        {
            // An index out of range is ignored silently, and no AxisChanged event is raised for
            // it.
            if (index >= 0 && index < Count)
            {
                List.RemoveAt(index);
                OnAxisChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// get an ECMParameterAxis instance based on its index number
        /// </summary>
        /// <param name="index">instance being the index in the collection</param>
        /// <returns>ECMParameterAxis instance</returns>
        public ECMParameterAxis Item(int index)
        {
            // Any failure, such as an index out of range, is swallowed, so callers must check for
            // null rather than catch an exception.
            try
            {
                return (ECMParameterAxis)List[index];
            }
            catch (Exception)
            { }
            return null;
        }

        /// <summary>
        /// get an ECMParameterAxis instance based on its orientation
        /// </summary>
        /// <param name="orientation">instance being the index in the collection</param>
        /// <returns>ECMParameterAxis instance otherwise null</returns>
        public ECMParameterAxis Item(string orientation)
        {
            // The first axis with a matching orientation wins when several share one; a null
            // Orientation on a stored axis throws here.
            foreach (ECMParameterAxis axis in this)
            {
                // Orientation is matched without regard to case, so "x" and "X" find the same
                // axis.
                if (axis.Orientation.Equals(orientation, StringComparison.InvariantCultureIgnoreCase))
                {
                    return axis;
                }
            }
            return null;
        }

        /// <summary>
        /// To raise AxisChanged event
        /// </summary>
        /// <param name="e">instance being Event Arguments</param>
        protected virtual void OnAxisChanged(EventArgs e)
        {
            // Changes made through the inherited Clear or RemoveAt, or through the IList
            // interface, do not pass through here and raise no event.
            if (AxisChanged != null)
            {
                AxisChanged(this, e);
            }
        }
    }
}
