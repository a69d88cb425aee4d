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
        public bool CheckRC(int letter) {
            if (letter < 65 || letter > 90) {
                MessageBox.Show("请输入大写字母A-Z");
                return false;
            }
            return true;
        }

        //add按钮
        private void Added_Click(object sender, RoutedEventArgs e) {
            if (Check())
            {
                // A box that holds more than one character counts as 0, which CheckRC rejects.
                int rightns = right.Text.Length == 1 ? right.Text[0] : 0;
                int leftns = left.Text.Length == 1 ? left.Text[0] : 0;
                // The window stays open after a rejected letter, so it can be typed again.
                if (CheckRC(rightns)&&CheckRC(leftns))
                {
                    send(rightns - 64, leftns - 64);
                    this.Close();
                }
            } 
        }
    }
}
