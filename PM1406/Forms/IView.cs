using System;

namespace PM1406.Forms
{
    /// <summary>
    /// Interface used for views in Mainpanel
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Set's param in the custom view can then be casted.
        /// </summary>
        void SetParam(Object obj);
    }
}
