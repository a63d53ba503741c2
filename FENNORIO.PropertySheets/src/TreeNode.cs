/*
 * A tree node that counts mismatch reports from the parameters or child nodes it is subscribed to,
 * and shows its "same" or "different" icons from that count. Subscriptions are made with
 * AssignCompareStatusChangeEvent; each incoming event adjusts the counter in
 * param_CompareStatusChanged, and a changed counter makes AdjustCompareStatus pick the icons. When
 * the node's icon flips, it raises its own CompareStatusChanged, so a parent subscribed the same
 * way passes the status up the tree. ClearCompareStatus resets the counter and icons without
 * raising any event.
 */
using System;
using System.Windows.Forms;

using FENNORIO.Common;
using FENNORIO.Parameters;
using FENNORIO.Configuration;

namespace FENNORIO.PropertySheets
{
    /// <summary>
    /// The shared state is _differentParamsCount, which counts mismatch reports, plus four image
    /// indices that the caller sets.
    /// </summary>
    public class TreeNode : System.Windows.Forms.TreeNode
    {
        //-------------------------------------------------------------------------------
        #region Private fields definitions
        //The ID number of a ParameterDef (-1 if no ParameterDef is associated with the node)
        private long _valueMember;
        //A few properties
        private int _differentParamsCount;
        //Icons
        private int _CompareSameSelectedImageIndex;
        private int _CompareSameImageIndex;
        private int _CompareDifferentSelectedImageIndex;
        private int _CompareDifferentImageIndex;
        //End Private fields definitions
        #endregion
        //-------------------------------------------------------------------------------

        //-------------------------------------------------------------------------------
        #region Public Events
        //Hook up a change in the compare status of the object
        public event ParameterCompareStatusEventHandler CompareStatusChanged;
        #endregion
        //-------------------------------------------------------------------------------

        #region OnCompareStatusChanged
        protected virtual void OnCompareStatusChanged(ParameterCompareStatusEventArgs e) {
            // The event is raised only when at least one handler is attached.
            if(CompareStatusChanged!=null ) CompareStatusChanged(this, e);
        }
        #endregion

        #region TreeNode
        /// <summary>
        /// The counter and all four image indices start at 0, and the node's images are not set
        /// from them until ClearCompareStatus runs or the counter changes.
        /// </summary>
        public TreeNode(string sText, Int64 iValue)
        {
            this.Text = sText;
            this.ValueMember = iValue;
        }
        #endregion

        //-------------------------------------------------------------------------------
        #region Public properties
        //-------------------
        public Int64 ValueMember {
            get { return _valueMember; }
            set { _valueMember = value; }
        }

        public int CompareSameSelectedImageIndex {
            get { return _CompareSameSelectedImageIndex; }
            set { _CompareSameSelectedImageIndex = value; }
        }

        public int CompareSameImageIndex {
            get { return _CompareSameImageIndex; }
            set { _CompareSameImageIndex = value; }
        }

        public int CompareDifferentSelectedImageIndex {
            get { return _CompareDifferentSelectedImageIndex; }
            set { _CompareDifferentSelectedImageIndex = value; }
        }

        public int CompareDifferentImageIndex {
            get { return _CompareDifferentImageIndex; }
            set { _CompareDifferentImageIndex = value; }
        }

        //End Public properties
        #endregion
        //-------------------------------------------------------------------------------

        #region Public functions

        #region ClearCompareStatus
        public void ClearCompareStatus()
        {
            // No event is raised here, so a parent that counted this node as different keeps that
            // count until this node reports again.
            _differentParamsCount = 0;
            this.ImageIndex = CompareSameImageIndex;
            this.SelectedImageIndex = CompareSameSelectedImageIndex;
        }
        #endregion

        #region AssignCompareStatusChangeEvent
        public void AssignCompareStatusChangeEvent(ECMParameter param) {
            // Each call adds one more subscription, so subscribing the same source twice makes
            // each of its reports count twice.
            param.CompareStatusChanged += param_CompareStatusChanged;
        }
        public void AssignCompareStatusChangeEvent(TreeNode node) {
            node.CompareStatusChanged += param_CompareStatusChanged;
        }
        #endregion

        #endregion

        //-------------------------------------------------------------------------------
        #region Private Functions
        #region param_CompareStatusChanged
        void param_CompareStatusChanged(object sender,ParameterCompareStatusEventArgs args)
        {
            // This snapshot lets the handler recompute the icons only when the count actually
            // moved.
            int iPreAdjustMismatchCount = _differentParamsCount;

            // During a compare-value load, only non-Same reports count and Same reports are
            // ignored. For example, loading three parameters of which two differ leaves the count
            // at 2.
            if(args.FromCompareValueSet) {
                if(args.CompareStatus!=CalCompareStatus.Same) IncrementCompareCounter();
            }
            else {
                // A child reporting Same outside a compare-value load means it went back
                // to "same", so one mismatch is removed; any other status adds one. Repeated
                // reports are not deduplicated, so a child that says "different" twice counts
                // twice.
                if(args.CompareStatus==CalCompareStatus.Same) {
                    DecrementCompareCounter();
                }
                else IncrementCompareCounter();
            }
            //If the counter has changed, adjust the Node Status
            if(iPreAdjustMismatchCount!=_differentParamsCount) AdjustCompareStatus();
        }
        #endregion
        #region DecrementCompareCounter
        private void DecrementCompareCounter()
        {
            // The counter never goes below zero, so an extra Same report at zero has no effect.
            if(_differentParamsCount>0) _differentParamsCount--;
        }
        #endregion
        #region IncrementCompareCounter
        private void IncrementCompareCounter()
        {
            // There is no upper bound, and each non-Same report adds one.
            _differentParamsCount++;
        }
        #endregion
        #region AdjustCompareStatus
        private void AdjustCompareStatus()
        {
            // The current image index is kept so the method can tell whether the icon really
            // flipped.
            int iCurrentIndex = this.ImageIndex;
            if(_differentParamsCount>0) {
                this.SelectedImageIndex = this.CompareDifferentSelectedImageIndex;
                this.ImageIndex = this.CompareDifferentImageIndex;
            }
            else {
                this.SelectedImageIndex = this.CompareSameSelectedImageIndex;
                this.ImageIndex = this.CompareSameImageIndex;
            }
            // Only a flip between the same and different icons is reported upward. For example, a
            // count going from 1 to 2 keeps the different icon and raises nothing, so a parent
            // counts this node at most once. If the same and different image indices are equal, no
            // flip is ever seen and nothing is raised.
            if(iCurrentIndex!=this.ImageIndex) {
                // Child nodes raise events with FromCompareValueSet false, so a parent using the
                // same handler increments on Different and decrements on Same.
                if(this.ImageIndex==this.CompareDifferentImageIndex)
                    OnCompareStatusChanged(new ParameterCompareStatusEventArgs
                        (CalCompareStatus.Different, false));
                else OnCompareStatusChanged(new ParameterCompareStatusEventArgs
                        (CalCompareStatus.Same, false));
            }
        }
        #endregion
        //End Private Functions
        #endregion
        //-------------------------------------------------------------------------------
    }
}
