/*
 * Lets the user place lettered points and segments on a zoomable grid, keeps them as
 * keyword-tagged condition strings, and posts those strings as JSON to a prover URL read from the
 * app settings. Mouse clicks in point, line or undo mode change zb (grid cell to letter number),
 * zm (letters in use) and the st entries. Dread then redraws the canvas from zb and st[1], and
 * Sread rewrites the text view from st. Conditions from Window1 arrive through Receive and
 * ReceiveRun, which append to or replace st entries. Fs turns st into the request body and shows
 * the reply. Sformat must run before any of these, since they all read st after its ten-character
 * padded keyword.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Text.RegularExpressions;
using System.Text;
using System;
using System.IO;
using Microsoft.Win32;
using System.Windows.Controls.Primitives;
using System.Net;

namespace WpfApp1
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Mouse positions for the current click and, in line mode, the pending start (p1) and end
        /// (p2). X == -1 marks a point as unset, which the click handler tests to tell a first line
        /// click from a second.
        /// </summary>
        Point p1, p2;
        /// <summary>
        /// Counts Run clicks: the first click sends the conditions directly, and later clicks open
        /// the condition window first so a goal can be set in st[19].
        /// </summary>
        int runCount = 0;
        /// <summary>
        /// formatted marks that the first reset has run; dian, xian and chexiao are the point, line
        /// and undo modes, and at most one of them is 1 after any button click.
        /// </summary>
        int formatted = 0,dian=0,xian=0,chexiao=0;
        /// <summary>
        /// One entry per condition keyword from Sformat: the keyword padded to exactly ten
        /// characters, then values each ended by a comma, e.g. "point     A(2,1),B(4,3),". Index 0
        /// holds points, 1 segments and 19 the goal after "prove"; code throughout splits an entry
        /// at index 10.
        /// </summary>
        string[] st = new string[20];
        /// <summary>
        /// Drawing geometry in canvas pixels: bj is the margin to the origin, jg the grid step, and
        /// yc and xc the lengths of the vertical and horizontal axes. Cell n on either axis lies at
        /// bj + n * jg, and zoom changes jg, yc and xc together.
        /// </summary>
        int bj = 15, jg = 20,yc=180,xc=480;
        /// <summary>
        /// Letter use by index, with 0 for 'A'; nonzero means taken. A new point gets the lowest
        /// free letter, undo sets the entry back to 0, and a line ending on an existing point adds
        /// one to it.
        /// </summary>
        int[] zm=new int[26];
        /// <summary>
        /// Grid cell [column, row] to letter number, 1 for 'A' through 26, or 0 for an empty cell;
        /// the number plus 64 is the letter's character code.
        /// </summary>
        int[,] zb= new int[50, 50];
        /// <summary>
        /// Number of segments in st[1]. Dread reads exactly this many entries from the split list,
        /// so it must not exceed the entries there.
        /// </summary>
        int xianshu=0;

        public MainWindow()
        {
            InitializeComponent();
            // Sformat has to run before any handler reads st, because the array starts with null
            // entries and Sread, Dread, Bdel and Fs call Substring on them.
            if (formatted == 0)
            {
                Sformat();
                Dformat();
            }
        }
        /// <summary>
        /// Resets st, zm, zb, xianshu and the click points to an empty problem; it does not touch
        /// the canvas or the text boxes.
        /// </summary>
        private void Sformat()
        {
            // The keyword order fixes each index. Receive and Bdel find an entry by its keyword,
            // but Dread, Fs, the click handler and ReceiveRun use st[0], st[1] and st[19] by
            // position.
            string[] startstr = {"point","line","eqtri","isotri","paral","rect","rhom","squr","eqa","cong","para","simtri","contri"
                ,"col","perp","midp","lcop","ponl","rang","prove"};
            for (int i = 0; i < 20; i++)
            {
                // Left alignment to width 10 pads each keyword with spaces, so "line" gets six
                // trailing spaces. Values therefore begin at index 10, and Length > 10 means the
                // entry holds something.
                st[i] = string.Format("{0,-10}",startstr[i]);
            }
            formatted = 1;
            for (int j = 0; j < 26; j++)
            {
                zm[j] = 0;
            }
            // Clears every cell, also those that the current zoom does not reach.
            for (int h = 0; h < 50; h++)
            {
                for (int l = 0; l < 50; l++)
                {
                    zb[h, l] = 0;
                }
            }
            for (int i = 0; i < 26; i++)
            {
                zm[i] = 0;
            }
            // Both click points go back to unset, so the next line-mode click starts a new
            // segment.
            p1.X = -1;
            p1.Y = -1;
            p2.X = -1;
            p2.Y = -1;
            xianshu = 0;
        }

        /// <summary>
        /// Draws the axes, grid, labels and arrowheads onto canvas1 without clearing it, so callers
        /// that redraw clear the canvas first. Canvas y grows downward, so the vertical axis runs
        /// down from the origin at (bj, bj).
        /// </summary>
        private void Dformat()
        {
            //绘制坐标系
            //绘制横轴
            Line x = new Line();
            Line y = new Line();
            x.Stroke = Brushes.Black;
            y.Stroke = Brushes.Black;
            x.StrokeThickness = 3;
            y.StrokeThickness = 3;
            x.X1 = bj;
            x.Y1 = bj;
            // The horizontal axis runs xc pixels right from the origin, and the vertical one runs
            // yc pixels down.
            x.X2 = xc+bj;
            x.Y2 = bj;
            y.X1 = bj;
            y.Y1 = bj;
            y.X2 = bj;
            y.Y2 = yc+bj;
            this.canvas1.Children.Add(x);
            this.canvas1.Children.Add(y);
            // A zero-length line with a triangle start cap draws a small mark at the origin.
            Line o = new Line();
            o.Stroke = Brushes.Black;
            o.StrokeThickness = 5;
            o.X1 = bj;
            o.Y1 = bj;
            o.X2 = bj;
            o.Y2 = bj;
            o.StrokeStartLineCap = PenLineCap.Triangle;
            this.canvas1.Children.Add(o);
            // Labels are placed with negative Right and Bottom offsets, so each position is
            // measured from the canvas's right or bottom edge and depends on the size the layout
            // gives the canvas.
            TextBlock no = new TextBlock();
            no.Text = 0.ToString();
            Canvas.SetLeft(no, 5);
            Canvas.SetBottom(no, -15);
            this.canvas1.Children.Add(no);
            // Vertical grid lines are drawn at x = i + jg while i stays below xc + bj - jg. With
            // the defaults (bj 15, jg 20, xc 480), i runs 15, 35 … 455, giving 23 lines from x =
            // 35 to x = 475 labelled 1 to 23, since i / jg + 1 is 1 for i = 15.
            for (int i = bj; i < xc+bj-jg; i += jg)
            {
                Line j = new Line();
                j.Stroke = Brushes.Black;
                j.StrokeThickness = 2;
                j.X1 = (i + jg);
                j.Y1 = bj;
                j.X2 = (i + jg);
                j.Y2 = yc+bj;
                this.canvas1.Children.Add(j);
                if (i / jg != -1)
                {
                    TextBlock t = new TextBlock();
                    t.Text = (i / jg + 1).ToString();
                    Canvas.SetRight(t, -i - jg - 3);
                    Canvas.SetBottom(t, -15);
                    this.canvas1.Children.Add(t);
                }
            }
            // Horizontal grid lines are drawn the same way along y; the default yc of 180 gives 8
            // lines from y = 35 to y = 175, labelled 1 to 8.
            for (int i = bj; i < yc+bj-jg; i += jg)
            {
                Line j = new Line();
                j.Stroke = Brushes.Black;
                j.StrokeThickness = 2;
                j.X1 = bj;
                j.Y1 = (i + jg);
                j.X2 = xc+bj;
                j.Y2 = (i + jg);
                this.canvas1.Children.Add(j);
                if (i / jg != -1)
                {
                    TextBlock t = new TextBlock();
                    t.Text = (i / jg + 1).ToString();
                    Canvas.SetLeft(t, 5);
                    Canvas.SetBottom(t, -i - jg - 3);
                    this.canvas1.Children.Add(t);
                }
            }
            // Arrowheads: o1 and o2 sit at the end of the vertical axis, o3 and o4 at the end of
            // the horizontal one. Their legs run back to yc - 5 or xc - 5, which with bj = 15 is
            // 20 pixels short of the axis end.
            Line o1 = new Line();
            o1.Stroke = Brushes.Black;
            o1.StrokeThickness = 3;
            o1.X1 = bj;
            o1.Y1 = yc+bj;
            o1.X2 = bj-5;
            o1.Y2 = yc-5;
            o1.StrokeStartLineCap = PenLineCap.Triangle;
            this.canvas1.Children.Add(o1);
            Line o2 = new Line();
            o2.Stroke = Brushes.Black;
            o2.StrokeThickness = 3;
            o2.X1 = bj;
            o2.Y1 = yc+bj;
            o2.X2 = bj+5;
            o2.Y2 = yc-5;
            o2.StrokeStartLineCap = PenLineCap.Triangle;
            this.canvas1.Children.Add(o2);
            Line o3 = new Line();
            o3.Stroke = Brushes.Black;
            o3.StrokeThickness = 3;
            o3.X1 = xc+bj;
            o3.Y1 = bj;
            o3.X2 = xc-5;
            o3.Y2 = bj-5;
            o3.StrokeStartLineCap = PenLineCap.Triangle;
            this.canvas1.Children.Add(o3);
            Line o4 = new Line();
            o4.Stroke = Brushes.Black;
            o4.StrokeThickness = 3;
            o4.X1 = xc+bj;
            o4.Y1 = bj;
            o4.X2 = xc-5;
            o4.Y2 = bj+5;
            o4.StrokeStartLineCap = PenLineCap.Triangle;
            this.canvas1.Children.Add(o4);

        }
        /// <summary>
        /// Rebuilds the text view from st as one "keyword:values" line per entry that holds values,
        /// trailing comma kept, e.g. "line:AB,CD,". Entries with only the padded keyword are
        /// skipped. It overwrites whatever textin held, including a loaded file or a server reply.
        /// </summary>
        private void Sread()
        {
            textin.Text = "";
            for (int i = 0; i < 20; i++)
            {
                if (st[i].Length > 10)
                {
                    string t1 = st[i].Substring(0, 10).Trim();
                    string t2 = st[i].Substring(10);
                    textin.Text += t1 + ":" + t2 + "\n";
                }
            }
        }
        /// <summary>
        /// Redraws everything from state. It clears canvas1, redraws the grid through Dformat, then
        /// draws a red dot and letter at every occupied cell of zb, then a red segment for each of
        /// the first xianshu entries in st[1]. Call it after any change to zb, st[1], xianshu or
        /// the zoom fields.
        /// </summary>
        private void Dread()
        {
            this.canvas1.Children.Clear();
            Dformat();
            // The loops cover ceil(xc / jg) columns and ceil(yc / jg) rows, which is 24 by 9 at
            // the defaults. Zooming in keeps this at most 24 by 10, and the smallest step (jg 5)
            // gives 36 by 6, all inside the 50 by 50 zb.
            for (int i = bj; i < xc+bj; i += jg)
            {
                for (int j = bj; j < yc+bj; j += jg)
                {
                    if (zb[(i - bj) / jg, (j - bj) / jg] != 0)
                    {
                        System.Windows.Shapes.Path myPath = new System.Windows.Shapes.Path();
                        myPath.Stroke = Brushes.Red;
                        myPath.Fill = Brushes.Red;
                        myPath.StrokeThickness = 0;
                        EllipseGeometry myEllipseGeometry = new EllipseGeometry();
                        // Cell n is the grid point at bj + n*jg.
                        myEllipseGeometry.Center = new Point(i, j);
                        myEllipseGeometry.RadiusX = 5;
                        myEllipseGeometry.RadiusY = 5;
                        myPath.Data = myEllipseGeometry;
                        this.canvas1.Children.Add(myPath);
                        TextBlock t = new TextBlock();
                        // The letter number plus 64 gives the character, so 1 draws "A".
                        t.Text = ((char)(zb[(i - bj) / jg, (j - bj) / jg] + 64)).ToString();
                        Canvas.SetLeft(t, i-15);
                        Canvas.SetBottom(t, -j - 15);
                        this.canvas1.Children.Add(t);
                    }
                }
            }
            string[] str;
            // Splitting "AB,CD," gives "AB", "CD" and a trailing empty entry. Only the first
            // xianshu entries are read, each as two letters.
            str = st[1].Substring(10).Split(',');
            if (str != null)
            {
                for (int i = 0; i < xianshu; i++)
                {
                    char p1 = System.Convert.ToChar(str[i].Substring(0, 1));
                    char p2 = System.Convert.ToChar(str[i].Substring(1, 1));
                    Line line = new Line();
                    line.Stroke = Brushes.Red;
                    line.StrokeThickness = 2;
                    // Finds the pixel position of each endpoint by scanning the drawn cells for
                    // its letter number. An endpoint letter not found in zb leaves that end at the
                    // line's default (0, 0). If a number sits in several cells, the last one
                    // scanned wins.
                    for (int j = bj; j < xc+bj; j += jg)
                    {
                        for (int h = bj; h < yc+bj; h += jg)
                        {
                            if (zb[(j - bj) / jg, (h - bj) / jg] == (p1 - 64))
                            {
                                line.X1 =j;
                                line.Y1 = h;
                            }
                            if (zb[(j - bj) / jg, (h - bj) / jg] == (p2 - 64))
                            {
                                line.X2 =j;
                                line.Y2 =h;
                            }
                        }
                    }
                    this.canvas1.Children.Add(line);
                }
            }
        }
        //放大
        private void Bbig_Click(object sender, RoutedEventArgs e)
        {
            // Zooms in by widening the step and both axes together; points keep their cells in zb,
            // and only their pixel positions change on redraw. From the defaults, one click gives
            // jg 25, yc 230 and xc 580.
            jg += 5;
            yc += 50;
            xc += 100;
            Dread();
        }
        //缩小
        private void Bsmall_Click(object sender, RoutedEventArgs e)
        {
            // The step stops at 5, the smallest above zero, since the grid divides by it.
            if (jg <= 5) return;
            // Reverses one zoom-in step, e.g. 20/180/480 back to 15/130/380.
            jg -= 5;
            yc -= 50;
            xc -= 100;
            Dread();
        }
        private void Size()
        {
            
        }

        //导入转为右侧
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 shows the text view textin, and index 1 shows the condition list with its
            // add and delete buttons. The IsLoaded test skips selection changes raised before the
            // window has finished loading.
            if (combox1.SelectedIndex == 0&&this.IsLoaded)
            {
                textin.Visibility = Visibility.Visible;
                bdel.Visibility = Visibility.Hidden;
                badd.Visibility = Visibility.Hidden;
                listin.Visibility = Visibility.Hidden;
                lab1.Content = "代码查看";
            }
            else if (combox1.SelectedIndex == 1 && this.IsLoaded)
            {
                listin.Visibility = Visibility.Visible;
                bdel.Visibility = Visibility.Visible;
                badd.Visibility = Visibility.Visible;
                textin.Visibility = Visibility.Hidden;
                lab1.Content = "条件编辑";
            }
        }

        //删除条件
        private void Bdel_Click(object sender, RoutedEventArgs e)
        {
            // A list entry has the form "keyword:value"; the first whole entry "value," is removed
            // from the first st entry with the same keyword, and a segment from the count.
            if (listin.SelectedIndex != -1)
            {
                string message = listin.SelectedValue.ToString();
                 string[] strlist;
                strlist = message.Split(':');
                // Only the first 19 entries are searched, so the goal in st[19] cannot be removed
                // here. Example: with st[1] = "line      AB,CD," and entry "line:CD", ",AB,CD,"
                // has ",CD," at 3, so Remove(13, 3) takes out "CD," and xianshu drops by one.
                for (int i = 0; i < 19; i++)
                {
                    string t1 = st[i].Substring(0, 10).Trim();
                    if (strlist[0] == t1)
                    {
                        int k = ("," + st[i].Substring(10)).IndexOf("," + strlist[1] + ",");
                        if (k >= 0)
                        {
                            st[i] = st[i].Remove(10 + k, strlist[1].Length + 1);
                            if (i == 1) xianshu--;
                        }
                        break;
                    }
                }
                // The list entry is removed even when no st entry held it. Only the text view is
                // refreshed here, so a removed segment stays on the canvas until the next Dread.
                listin.Items.RemoveAt(listin.SelectedIndex);
                Sread();
            }
        }

        //画点标识被选中
        private void Bd_Click(object sender, RoutedEventArgs e)
        {
            // Turning point mode on switches the other two modes off and colours its button red; a
            // second click only turns it off.
            if (dian == 0)
            {
                dian = 1;
                xian = 0;
                chexiao = 0;
                bd.Foreground = Brushes.Red;
                bx.Foreground = Brushes.Black;
                bundo.Foreground = Brushes.Black;
            }
            else if (dian == 1)
            {
                dian = 0;
                bd.Foreground = Brushes.Black;
            }
        }

        //画线标识被选中
        private void Bx_Click(object sender, RoutedEventArgs e)
        {
            // Line mode clears both click points on entering and on leaving, so a half-made
            // segment never carries over.
            if (xian == 0)
            {
                xian = 1;
                dian = 0;
                chexiao = 0;
                p1.X = -1;
                p1.Y = -1;
                p2.X = -1;
                p2.Y = -1;
                bd.Foreground = Brushes.Black;
                bx.Foreground = Brushes.Red;
                bundo.Foreground = Brushes.Black;
            }
            else if (xian == 1)
            {
                xian = 0;
                bx.Foreground = Brushes.Black;
                p1.X = -1;
                p1.Y = -1;
                p2.X = -1;
                p2.Y = -1;
            }
        }

        //清除
        private void Bclear_Click(object sender, RoutedEventArgs e)
        {
            // Resets the views, the problem state and all three modes. runCount is kept, so after
            // an earlier run the next Run still opens the goal window.
            this.canvas1.Children.Clear();
            textin.Text = "";
            textout.Text = "";
            listin.Items.Clear();
            Sformat();
            Dformat();
            dian = 0;
            xian = 0;
            chexiao = 0;
            bd.Foreground = Brushes.Black;
            bx.Foreground = Brushes.Black;
            bundo.Foreground = Brushes.Black;
        }

        //撤销标识被选中
        private void Bundo_Click(object sender, RoutedEventArgs e)
        {
            // Undo mode works like the other two modes: turning it on clears them, and a second
            // click clears only itself.
            if (chexiao == 0)
            {
                chexiao = 1;
                dian = 0;
                xian = 0;
                bd.Foreground = Brushes.Black;
                bx.Foreground = Brushes.Black;
                bundo.Foreground = Brushes.Red;
            }
            else if (chexiao == 1)
            {
                chexiao = 0;
                bundo.Foreground = Brushes.Black;
            }
        }

        //添加按钮
        private void Badd_Click(object sender, RoutedEventArgs e)
        {
            // The modal Window1 calls Receive with a keyword and a value for each condition it
            // sends, possibly several times before it closes. ShowDialog returns only after the
            // window is closed.
            Window1 dialog = new Window1();
            dialog.send = Receive;
            dialog.ShowDialog();
        }
        //添加条件窗口后调用此函数
        public void Receive(string value1, string value2)
        {   //从Window1中接受参数
            // An empty value is ignored. Otherwise the entry is listed as "keyword:value" and
            // appended, with a trailing comma, to the first of st[0..18] whose trimmed keyword
            // equals value1 exactly. A keyword with no match is still listed but changes no st
            // entry.
            if (value2 != "")
            {
                listin.Items.Add(value1 + ":" + value2);
                for (int i = 0; i < 19; i++)
                {
                    string t1 = st[i].Substring(0, 10).Trim();
                    if (t1 == value1)
                    {
                        st[i] += value2 + ",";
                        // A segment added this way counts toward xianshu, but only the text view
                        // is refreshed. The canvas shows the segment from the next Dread, which
                        // looks up its letters in zb.
                        if (i == 1) xianshu++;
                        Sread();
                        break;
                    }
                }
            }
        }

        //文件的新建按钮，打开文件，保存文件，结束等相关函数
        private void Mnewf_Click(object sender, RoutedEventArgs e)
        {
            if (textin.Text != "")
            {

                // The prompt appears only when textin has text, and the save writes the text view,
                // not st.
                if (System.Windows.MessageBox.Show("有未保存内容，是否保存？", "提示:", MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                {

                    Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();

                    dialog.Filter = "TXT文件|*.txt";

                    dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                    if (dialog.ShowDialog(this).Value)
                    {

                        WriteFile(dialog.FileName, textin.Text);

                        dialog = null;
                    }
                }
            }
            // Clears the views and the problem, also when the save dialog was cancelled.
            this.canvas1.Children.Clear();
            textin.Text = "";
            textout.Text = "";
            listin.Items.Clear();
            Sformat();
            Dformat();
        }
        private void Mopenf_Click(object sender, RoutedEventArgs e)
        {

            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "选择文件";
            dialog.Multiselect = true;

            dialog.Filter = "TXT文件|*.txt";

            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (dialog.ShowDialog(this).Value)
            {
                // Loading replaces only the text view. st, zb and the canvas keep the current
                // problem, and the next Sread overwrites the loaded text.
                textin.Text = ReadFile(dialog.FileName);
                dialog = null;
            }
        }
        private void Msavef_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.Filter = "TXT文件|*.txt";
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (dialog.ShowDialog(this).Value)
            {
                // Saves the text view as shown, which after a run holds the server reply.
                WriteFile(dialog.FileName, textin.Text);
                dialog = null;
            }
        }
        private void Mend_Click(object sender, RoutedEventArgs e)
        {
            // Exit ends the application without the unsaved-content prompt that New shows.
            Application.Current.Shutdown();
        }

        //程序运行点击按钮后执行
        private void Mrun_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks, so a goal chosen in the window is already in st[19] when Fs
            // builds the request.
            if (runCount != 0)
            {
                Window1 dialog = new Window1();
                dialog.send = ReceiveRun;
                dialog.ShowDialog();
            }
            runCount++;
            Fs();
        }
        /// <summary>
        /// Sends the problem to the prover and shows the result. The body is JSON {"code":"…"}
        /// holding, in st order, each filled keyword with its values minus the last comma, then the
        /// prove entry, all lowercased. Example: st[0] = "point     A(1,2)," with an empty goal
        /// gives {"code":"point a(1,2) prove "}.
        /// </summary>
        private void Fs()
        {
            string rawPostData = "{\"code\":\"";
            for (int i = 0; i < 19; i++)
            {
                if (st[i].Length > 10)
                {
                    // Length - 11 drops the trailing comma after the ten-character keyword; the
                    // values keep their inner commas.
                    rawPostData = rawPostData + st[i].Substring(0, 10).Trim() + " " + st[i].Substring(10, st[i].Length - 11).Trim() + " ";
                }
            }
            // The goal has no trailing comma to drop, so its whole remainder is taken. After
            // ReceiveRun it reads e.g. "prove para      (A,B)", and the inner padding stays
            // because Trim only removes outer spaces.
            rawPostData += st[19].Substring(0, 10).Trim() + " " + st[19].Substring(10, st[19].Length - 10).Trim();
            rawPostData += "\"}";
            rawPostData = rawPostData.ToLower();
            try
            {
                // The URL comes from the ProverUrl app setting. The request is a JSON POST over
                // HTTP/1.0, with Content-Length taken from the UTF-8 bytes.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(System.Configuration.ConfigurationManager.AppSettings["ProverUrl"]));
                request.Method = "POST";
                request.ContentType = "application/json";
                request.ProtocolVersion = HttpVersion.Version10;
                byte[] postData = Encoding.UTF8.GetBytes(rawPostData);
                request.ContentLength = postData.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(postData, 0, postData.Length);
                    // textout first shows the body as sent and its byte count; a successful reply
                    // overwrites it below.
                    string bodyString = System.Text.Encoding.Default.GetString(postData);
                    textout.Text = bodyString + " " + Convert.ToString(postData.Length);
                }
                // GetResponse throws for an error status, and the catch below shows that message.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);

                string reply = sr.ReadToEnd();
                sr.Close();
                response.Close();
                // The raw reply replaces the condition view in textin, so the text view no longer
                // mirrors st until the next Sread.
                textin.Text = reply;
                // Drops the first 24 and the last 2 characters of the reply; a reply shorter than
                // 26 characters throws, and the catch shows the error.
                textout.Text = reply.Substring(24, reply.Length-26);

                // Turns each two-character sequence of a backslash and n in the reply into a real
                // line break.
                textout.Text = textout.Text.Replace("\\n", "\n");
            }
            catch (Exception ex)
            {
                // Any failure ends here with only its message in textout, whether it is a missing
                // setting (new Uri of null throws), a network error or a reply too short to trim;
                // st is unchanged.
                textout.Text = ex.Message;
            }
        }
        public static string ToGB2312(string str)//相关函数，暂时不用
        {
            MatchCollection matchCollection = Regex.Matches(str, @"([\w]+)|(\\u([\w]{4}))");
            if (matchCollection != null && matchCollection.Count > 0)
            {
                StringBuilder strBuilder = new StringBuilder();
                foreach (Match match in matchCollection)
                {
                    string s = match.Value;
                    if (s.StartsWith("\\"))
                    {
                        s = s.Substring(2);

                        byte[] buffer = new byte[2];
                        int i1 = Convert.ToInt32(s.Substring(0, 2), 16);
                        int i2 = Convert.ToInt32(s.Substring(2), 16);
                        buffer[0] = (byte)i2;
                        buffer[1] = (byte)i1;
                        strBuilder.Append(Encoding.Unicode.GetString(buffer));
                    }
                    else
                    {
                        strBuilder.Append(s);
                    }
                }
                return strBuilder.ToString();
            }
            else
                return str;
        }
        /// <summary>
        /// Splits on 'u', ignores the text before the first 'u', and parses each later piece as one
        /// hexadecimal code, so "u41u42" gives "AB". A piece that is not only hex digits, such as
        /// one ending in a backslash, makes int.Parse throw.
        /// </summary>
        private string UnicodeToString(string unicode)
        {
            string str = "";
            string[] substrArray = unicode.Split('u');
            for (int i = 1; i < substrArray.Length; i++)
            {
                str += (char)int.Parse(substrArray[i], System.Globalization.NumberStyles.HexNumber);
            }
            return str;
        }

        /// <summary>
        /// Window1 calls this before a repeated run, and an empty value keeps the previous goal.
        /// Example: send("para", "(A,B)") makes st[19] read "prove     para      (A,B)".
        /// </summary>
        public void ReceiveRun(string value1, string value2)
        {
            if (value2 != "")
            {
                // The new goal replaces any earlier one after the padded "prove".
                st[19] = st[19].Substring(0, 10) + string.Format("{0,-10}", value1) + value2;
                Sread();
            }
        }

        /// 键盘快捷键
        private void W_KeyDown(object sender, KeyEventArgs e)
        {
            // One save dialog is created for every key press and used only by the Ctrl+N and
            // Ctrl+S branches.
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            // Ctrl+N, Ctrl+O, Ctrl+S and Ctrl+E repeat the New, Open, Save and Exit menu actions.
            // Each test needs Modifiers to be exactly Control, so Ctrl+Shift+N does nothing, and
            // it compares the raised key's state with the letter key's current state.
            if (e.KeyStates == Keyboard.GetKeyStates(Key.N) && Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (textin.Text != "")
                {

                    if (System.Windows.MessageBox.Show("有未保存内容，是否保存？", "提示:", MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                    {
                        dialog.Filter = "TXT文件|*.txt";

                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                        if (dialog.ShowDialog(this).Value)
                        {

                            WriteFile(dialog.FileName, textin.Text);

                            dialog = null;
                        }
                    }
                }
                // Clears the views and the problem, also when the save dialog was cancelled.
                this.canvas1.Children.Clear();
                textin.Text = "";
                textout.Text = "";
                listin.Items.Clear();
                Sformat();
                Dformat();
            }
            else if (e.KeyStates == Keyboard.GetKeyStates(Key.O) && Keyboard.Modifiers == ModifierKeys.Control)
            {
                Microsoft.Win32.OpenFileDialog odialog = new Microsoft.Win32.OpenFileDialog();
                odialog.Title = "选择文件";
                odialog.Multiselect = true;

                odialog.Filter = "TXT文件|*.txt";

                odialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                if (odialog.ShowDialog(this).Value)
                {
                    textin.Text = ReadFile(odialog.FileName);
                    odialog = null;
                }
            }
            else if (e.KeyStates == Keyboard.GetKeyStates(Key.S) && Keyboard.Modifiers == ModifierKeys.Control)
            {
                dialog.Filter = "TXT文件|*.txt";
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (dialog.ShowDialog(this).Value)
                {
                    WriteFile(dialog.FileName, textin.Text);
                    dialog = null;
                }
            }
            else if (e.KeyStates == Keyboard.GetKeyStates(Key.E) && Keyboard.Modifiers == ModifierKeys.Control)
            {
                Application.Current.Shutdown();
            }
        }
        //写入文件函数
        public static void WriteFile(string Path, string Strings)
        {

            StreamWriter sw;

            if (!System.IO.File.Exists(Path))
            {
                FileStream fs1 = System.IO.File.Create(Path);
                fs1.Close();
                fs1.Dispose();
            }
            // Overwrites an existing file.
            sw = new StreamWriter(Path, false, Encoding.UTF8);
            // Encoding.UTF8 writes a byte order mark first, and WriteLine adds a line break after
            // the text, so each save and reopen of the same text adds one more line break at the
            // end.
            sw.WriteLine(Strings);
            sw.Close();
            sw.Dispose();

        }
        //读取文件函数
        public static string ReadFile(string Path)
        {
            // Reads the whole file as one string, line breaks included; a UTF-8 byte order mark is
            // not kept in the text.
            StreamReader sr = new StreamReader(Path, Encoding.UTF8);
            String line = sr.ReadToEnd();
            sr.Close();
            return line;
        }

        //鼠标点击画图
        private void Canvas1_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
          
            // Set to 1 only when a letter search below finds a free letter; with all 26 letters
            // taken, a click creates no point.
            int flag = 0;
            if (dian == 1)
            {
                p1 = e.GetPosition(this.canvas1);
                // Snaps to the nearest grid cell by adding half a step before the integer
                // division. With bj 15 and jg 20, x = 44 gives (44 - 15 + 10) / 20 = 1 (pixel 35),
                // and x = 47 gives 2 (pixel 55).
                int px = (System.Convert.ToInt16(p1.X) - bj + jg / 2) / jg;
                int py = (System.Convert.ToInt16(p1.Y) - bj + jg / 2) / jg;
                if (zb[px, py] == 0)
                {
                    // Takes the lowest free letter, so after B is undone the next point is named B
                    // again.
                    int i = 0;
                    for (; i < 26; i++)
                    {
                        if (zm[i] == 0)
                        {
                            flag = 1;
                            break;

                        }
                    }
                    if (flag == 1)
                    {
                        // Records the point three ways: the cell holds the letter number, the
                        // letter is marked used, and text such as "C(2,1)," is appended to st[0];
                        // i = 2 gives 'C'.
                        zb[px, py] = i+1;
                        zm[i]=zm[i]+1;
                        st[0] += Convert.ToString((char)(i+65))+"("+Convert.ToString(px)+","+Convert.ToString(py)+"),";
                    }
                    p1.X = -1;
                    p1.Y = -1;
                    Dread();
                    Sread();
                }
            }
            else if (xian == 1)
            {
                // First click of a segment: p1 stays set as the pending start. A click on an empty
                // cell also creates a point there, and a click on an existing point reuses it.
                if (p1.X==-1)
                {
                    p1 = e.GetPosition(this.canvas1);
                    // Line and undo modes snap the same way, but compute the sum in floating point
                    // before the rounding conversion.
                    int px = System.Convert.ToInt16(System.Convert.ToSingle(p1.X) - bj + System.Convert.ToSingle(jg) / 2f) / jg;
                    int py = System.Convert.ToInt16(System.Convert.ToSingle(p1.Y) - bj + System.Convert.ToSingle(jg) / 2f) / jg;
                    if (zb[px, py] == 0)
                    {
                        int i = 0;
                        for (; i < 26; i++)
                        {
                            if (zm[i] == 0)
                            {
                                flag = 1;
                                break;

                            }
                        }
                        if (flag == 1)
                        {
                            zb[px, py] = i+1;
                            zm[i] =zm[i] +1;
                            st[0] += Convert.ToString((char)(i + 65)) + "(" + Convert.ToString(px) + "," + Convert.ToString(py) + "),";
                        }
                        Dread();
                        Sread();
                    }
                }
                else if (p2.X==-1)
                {
                    // Second click: both cells are recomputed, from the stored p1 and from the new
                    // position.
                    p2 = e.GetPosition(this.canvas1);
                    int px = System.Convert.ToInt16(System.Convert.ToSingle(p2.X) - bj + System.Convert.ToSingle(jg) / 2f) / jg;
                    int py = System.Convert.ToInt16(System.Convert.ToSingle(p2.Y) - bj + System.Convert.ToSingle(jg) / 2f) / jg;
                    int px1 = System.Convert.ToInt16(System.Convert.ToSingle(p1.X) - bj + System.Convert.ToSingle(jg) / 2f) / jg;
                    int py1 = System.Convert.ToInt16(System.Convert.ToSingle(p1.Y) - bj + System.Convert.ToSingle(jg) / 2f) / jg;

                    // Clicking the start cell again discards p2 and keeps waiting for a different
                    // end cell.
                    if (px1!=px||py1!=py)
                    {
                        if (zb[px, py] == 0)
                        {
                            int i = 0;
                            for (; i < 26; i++)
                            {
                                if (zm[i] == 0)
                                {
                                    flag = 1;
                                    break;

                                }
                            }
                            if (flag == 1)
                            {
                                zb[px, py] = i+1;
                                zm[i] = zm[i] + 1;
                                st[0] += Convert.ToString((char)(i + 65)) + "(" + Convert.ToString(px) + "," + Convert.ToString(py) + "),";
                            }
                            Dread();
                            Sread();
                        }
                        else if (zb[px, py] != 0)
                        {
                            // An end on an existing point raises that letter's use count instead
                            // of creating a point.
                            zm[zb[px, py] - 1] =zm[zb[px, py] - 1]+ 1;
                        }
                        // Counts the segment and appends its letters start first, e.g. "AC,". The
                        // letters come from zb, so either end may be a point made earlier. Both
                        // ends are then cleared, so the next click begins a new segment.
                        xianshu++;
                        string st1 = Convert.ToString((char)(zb[px1, py1] + 64));
                        string st2 = Convert.ToString((char)(zb[px, py]+64));
                        st[1] += st1+st2+",";
                        p1.X = -1;
                        p1.Y = -1;
                        p2.X = -1;
                        p2.Y = -1;
                        Dread();
                        Sread();
                    }
                    else if (px1 == px && py1 == py)
                    {
                        p2.X = -1;
                        p2.Y = -1;
                    }
                }
            }
            else if (chexiao == 1)
            {
                p1 = e.GetPosition(this.canvas1);
                int px = System.Convert.ToInt16(System.Convert.ToSingle(p1.X) - bj + System.Convert.ToSingle(jg) / 2f) / jg;
                int py = System.Convert.ToInt16(System.Convert.ToSingle(p1.Y) - bj + System.Convert.ToSingle(jg) / 2f) / jg;
                // Undo removes the point at the clicked cell and every segment touching it; a
                // click on an empty cell does nothing.
                if (zb[px, py] != 0)
                {
                    string ss = Convert.ToString((char)(zb[px,py]+64));
                    // Deleting the letter from the segment list leaves a lone letter wherever a
                    // segment touched it: "AB,BC,CD," without B becomes "A,C,CD,".
                    string ss1 = st[1].Substring(10).Replace(ss, "");
                    // Splits the st[0] values on the letter: "A(1,1),B(2,3),C(4,4)," split on B
                    // gives "A(1,1)," and "(2,3),C(4,4),". With the letter present once in st[0],
                    // there are two pieces.
                    string[] ss2 = st[0].Substring(10).Split(Convert.ToChar(ss));
                    string st4 = "";
                    zm[zb[px,py]-1]=0;
                    zb[px, py] = 0;
                    string[] sst;
                    sst = ss1.Split(',');
                    // Entries that are not two letters long are dropped, and each one lowers
                    // xianshu. The split ends in an empty entry after the last comma, which is
                    // counted too and given back by the xianshu++ after the loop. In the example,
                    // "A", "C" and the empty tail take off three and the increment adds one, a net
                    // of two for the two removed segments.
                    for (int i = 0; i < sst.Length; i++)
                    {
                        if(sst[i].Length != 2)
                        {
                            sst[i] = "";
                            xianshu--;
                        }
                        if (sst[i] != "")
                        {
                            st4 += sst[i] + ",";
                        }
                    }
                    int j;
                    // Drops the removed point's own "(x,y)," text by keeping ss2[1] only from its
                    // first capital letter, the start of the next point. If there is none, the
                    // removed point was last and only ss2[0] remains.
                    for ( j = 0; j < ss2[1].Length; j++)
                    {
                        int i1 = Convert.ToInt16(Convert.ToChar(ss2[1].Substring(j, 1)));
                        if (i1>=65&&i1<=90)
                        {
                            st[0]=st[0].Substring(0,10)+ss2[0]+ss2[1].Substring( j);
                            break;
                        }
                    }
                    if (j>=ss2[1].Length)
                    {
                        st[0] = st[0].Substring(0, 10) + ss2[0];
                    }
                    st[1] = st[1].Substring(0, 10) + st4;
                    xianshu++;
                    Dread();
                    Sread();
                }
            }
        }
    }
}
