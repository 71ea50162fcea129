using System.Windows.Forms;

namespace Autoinstaller_2008
{
    /// <summary>
    /// Pairs a task's result code with the list row it updates.
    /// </summary>
    class worker_result
    {
        public LinkState res;
        /// <summary>
        /// Row reference is stored as given; null is not checked.
        /// </summary>
        public ListViewItem it;

        public worker_result(LinkState r, ListViewItem i)
        {
            this.res = r;
            this.it = i;
        }
    }
}
