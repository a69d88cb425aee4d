using System;
using System.Windows;
using System.Windows.Controls;

namespace WpfApp1 {
    /// <summary>
    /// Window2.xaml 的交互逻辑
    /// </summary>
    public partial class Window2 : Window {
        public delegate void Send(int value1, int value2);
        public Send send;
        public Window2() {
            InitializeComponent();

        }

        //判断输入框是否为空
        public bool Check() {
            if (right.Text == "" || left.Text == "") {
                MessageBox.Show("请输入您所要创建的条件");
                return false;
            }
            return true;
        }

        //判断输入是否为26个字母之一
        public bool CheckRC(int rightns) {
            if (rightns < 65 || rightns > 90) {
                MessageBox.Show("请输入大写字母A-Z");
                return false;
            }
            return true;
        }

        //add按钮
        private void Added_Click(object sender, RoutedEventArgs e) {
            if (Check())
            {
                // Convert.ToChar(string) throws unless the text is exactly one character, so a
                // two-letter entry fails here.
                int rightns = System.Convert.ToInt16(System.Convert.ToChar(right.Text));
                int leftns = System.Convert.ToInt16(System.Convert.ToChar(left.Text));
                if (CheckRC(rightns)&&CheckRC(leftns)) send(rightns - 64, leftns - 64);
                // The window closes after Check passes even when a letter is rejected, and in that
                // case the owner gets no callback.
                this.Close();
            } 
        }
    }
}
