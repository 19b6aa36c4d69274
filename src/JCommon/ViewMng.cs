/*
 * Broadcasts view-element changes: DoChange wraps any object in ViewElementChangedEventArgs and
 * raises ViewElementChanged on that instance. GetInstance returns one shared instance, while the
 * public constructor creates separate ones. The IsOnChanging flag is static, so every instance
 * reports the same value.
 */
using System;

namespace JCommon
{
    public sealed class ViewMng
    {
        private ViewMng() { }
        public ViewMng(string id)
        {
            this.m_Id = id;
        }
        public bool IsOnChanging { get { return s_Dochange; } }
        /// <summary>
        /// Creation happens under the lock, so concurrent first calls all get the same instance.
        /// </summary>
        public static ViewMng GetInstance()
        {
            lock (s_Lock)
            {
                if (s_View == null)
                {
                    s_View = new ViewMng();
                }
                return s_View;
            }
        }
        private string m_Id;
        private static object s_Lock = new object();
        private static ViewMng s_View;
        public event EventHandler<ViewElementChangedEventArgs> ViewElementChanged;
        public void DoChange(object obj)
        {
            // With no subscribers, nothing is raised and the flag stays unchanged.
            if (ViewElementChanged != null)
            {
                // Handlers can read IsOnChanging to tell that they run inside a notification. The
                // flag is cleared even when a handler throws.
                s_Dochange = true;
                try
                {
                    ViewElementChanged(this, new ViewElementChangedEventArgs(obj));
                }
                finally
                {
                    s_Dochange = false;
                }
            }
        }
        private static volatile bool s_Dochange;
    }
    public class ViewElementChangedEventArgs : EventArgs
    {
        public ViewElementChangedEventArgs(object element)
        {
            Element = element;
        }
        public object Element { get; set; }
    }
}
