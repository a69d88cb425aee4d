/*
 * Lets the user pick a category in cb1 and then an entry in cb2, which puts a matching short code
 * in lb3 and shows t1 for text. The accept button passes that code and the uppercased text to the
 * delegate stored in send, then closes the window. Both selection handlers branch on
 * cb1.SelectedIndex, so each name list in Cb1_SelectionChanged must keep the same order and length
 * as its code list in Cb2_SelectionChanged.
 */
using System.Windows;
using System.Windows.Controls;

namespace WpfApp1
{
    public partial class Window1 : Window
    {
        public delegate void Send(string value1, string value2);

        /// <summary>
        /// Set by the code that opens this window; it receives the code and text when the accept
        /// button is clicked.
        /// </summary>
        public Send send;

        public Window1()
        {
            InitializeComponent();
        }

        private void Ba_Click(object sender, RoutedEventArgs e)
        {
            // The typed text is uppercased first, so "ab" is passed as "AB".
            send.Invoke(lb3.Content.ToString(), t1.Text.ToUpper());
            Close();
        }

        private void Bc_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Cb1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ResetDetails();
            lb2.Visibility = Visibility.Visible;
            cb2.Visibility = Visibility.Visible;

            string[] items = null;
            // The IsLoaded checks leave cb2 empty if the selection changes before the window has
            // loaded, and an index outside 0 to 2 also leaves it empty.
            if (cb1.SelectedIndex == 0 && IsLoaded)
            {
                items = new[] { "等边三角形", "等腰三角形", "平行四边形", "长方形", "菱形", "正方形" };
            }
            else if (cb1.SelectedIndex == 1 && IsLoaded)
            {
                items = new[] { "等角", "等长", "平行", "相似", "全等", "共线" };
            }
            else if (cb1.SelectedIndex == 2 && IsLoaded)
            {
                items = new[] { "垂直", "中点", "线共点", "点在直线上", "直角" };
            }

            if (items != null)
            {
                foreach (string item in items)
                {
                    cb2.Items.Add(item);
                }
            }
        }

        private void ResetDetails()
        {
            cb2.Items.Clear();
            lb3.Content = "";
            t1.Text = "";
            lb2.Visibility = Visibility.Hidden;
            cb2.Visibility = Visibility.Hidden;
            lb3.Visibility = Visibility.Hidden;
            t1.Visibility = Visibility.Hidden;
        }

        private void Cb2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            lb3.Visibility = Visibility.Visible;
            t1.Visibility = Visibility.Visible;
            lb3.Content = "";
            t1.Text = "";

            string[] codes = null;
            if (cb1.SelectedIndex == 0 && IsLoaded)
            {
                codes = new[] { "eqtri", "isotri", "paral", "rect", "rhom", "squr" };
            }
            else if (cb1.SelectedIndex == 1 && IsLoaded)
            {
                codes = new[] { "eqa", "cong", "para", "simtri", "contri", "col" };
            }
            else if (cb1.SelectedIndex == 2 && IsLoaded)
            {
                codes = new[] { "perp", "midp", "lcop", "ponl", "rang" };
            }

            // Clearing cb2 in ResetDetails can run this handler with SelectedIndex -1 and no
            // items, and the count check skips the lookup then. Choosing the fourth entry under
            // category 0 gives "rect".
            if (codes != null && cb2.Items.Count > 0)
            {
                lb3.Content = codes[cb2.SelectedIndex];
            }
        }
    }
}
