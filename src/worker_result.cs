/*
 * Holds a LinkState value together with a ListViewItem, both stored as given by the constructor.
 */
using System.Windows.Forms;

namespace Autoinstaller_2008
{
    class worker_result
    {
        public LinkState res;
        public ListViewItem item;

        public worker_result(LinkState res, ListViewItem item)
        {
            this.res = res;
            this.item = item;
        }
    }
}
