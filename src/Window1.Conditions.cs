/*
 * Builds condition strings from the options and letter boxes of a dialog and hands each to the
 * send callback as a keyword and a value, such as "midp" and "(A,B,C)". Declare_Click sends a
 * fixed keyword for each option, while Draw_Click and added_Click choose one themselves or through
 * StringMake, whose argument picks between two keywords for some options. For simTri, rect and
 * rhom with the right box empty, Window2 asks for two more letters and returns them as numbers (A
 * is 1) to ReceiveSimtri, ReceiveRect or ReceiveRhom, which finish the condition. CheckMaxOrMin
 * and CheckMaxOrMinPP track the highest letter seen in maxCode and maxLetter, and CheckRang gates
 * the rang option.
 */
using System;
using System.Windows;

namespace WpfApp1
{
    /// <summary>
    /// Window1.xaml 的交互逻辑
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// maxCode holds the highest character code and maxLetter the highest letter number seen in
        /// the entered condition so far.
        /// </summary>
        int maxCode = 0, maxLetter = 0;

        private void Others_Click(object sender, RoutedEventArgs e)
        {
            // Hides del while tri is checked and shows it otherwise; no condition state changes.
            if (tri.IsChecked == true)
                del.Visibility = Visibility.Hidden;
            else
                del.Visibility = Visibility.Visible;
        }

        //生成条件函数，0高1低
        public void StringMake(int i)
        {
            // The first checked option in this order whose needed boxes are filled decides, and
            // later options are not looked at. Letters are upper-cased and joined as "(L,R,P)"
            // from lpoint, rpoint and point, so "a", "b", "c" with tri and i = 0 give "eqtri" and
            // "(A,B,C)". An option with no branch for the given i sends nothing.
            if (tri.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                // For tri, tria and para, 0 and 1 choose between two keywords: eqtri or isotri,
                // eqtria or eqa, and paral or para.
                if (i == 0)
                {

                    string value1 = "eqtri";
                    string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";
                    // CheckMaxOrMinPP raises maxCode and maxLetter from the value and returns
                    // true, so send always follows in these branches.
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }
                else if (i == 1)
                {

                    string value1 = "isotri";
                    string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }
            }
            else if (tria.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                
                if (i == 0)
                {

                    string value1 = "eqtria";
                    string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }
                else if (i == 1)
                {

                    string value1 = "eqa";
                    string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }

            }
            else if (para.IsChecked == true && lpoint.Text != "" && rpoint.Text != "")
            {
                if (i == 0)
                {

                    string value1 = "paral";
                    string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + ")";
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }
                else if (i == 1)
                {

                    string value1 = "para";
                    string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + ")";
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }
            }
            else if (co.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                if (i == 0)
                {

                    string value1 = "col";
                    string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }


            }
            else if (per.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                if (i == 0)
                {

                    string value1 = "perp";
                    string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }
            }
            else if (midp.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                if (i == 0)
                {

                    string value1 = "midp";
                    string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }
            }
            else if (conTri.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "" && left.Text != "" && right.Text != "")

            {
                if (i == 0)
                {

                    string value1 = "contri";
                    // Five letters in the order lpoint, rpoint, left, right, point, e.g.
                    // "(A,B,D,E,C)".
                    string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + left.Text.ToUpper() + "," + right.Text.ToUpper() + "," + point.Text.ToUpper() + ")";
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }

            }
            else if (simTri.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "" && left.Text != "" && right.Text != "")
            {
                if (i == 0)
                {

                    string value1 = "sim    tri";
                    string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + left.Text.ToUpper() + "," + right.Text.ToUpper() + "," + point.Text.ToUpper() + ")";
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }

            }
            else if (tc.IsChecked == true)
            {
                if (i == 0)
                {

                    string value1 = "proveeq";
                    string value2 = "";
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }
            }
            else if (rect.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "" && left.Text != "")
            {
                if (i == 0)
                {

                    string value1 = "rect";
                    // rect and rhom take four letters in the order lpoint, rpoint, point, left.
                    string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + "," + left.Text.ToUpper() + ")";
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }
            }
            else if (rhom.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "" && left.Text != "")
            {
                if (i == 0)
                {

                    string value1 = "rhom";
                    string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + "," + left.Text.ToUpper() + ")";
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }
            }
            else if (squr.IsChecked == true && lpoint.Text != "" && rpoint.Text != "")
            {
                if (i == 0)
                {

                    string value1 = "squr";
                    // squr joins rpoint then lpoint with no brackets or commas, so rpoint "B" and
                    // lpoint "A" give "BA".
                    string value2 = rpoint.Text.ToUpper() + lpoint.Text.ToUpper();
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }
            }
            else if (line.IsChecked == true && leftl.Text != "" && rightl.Text != "")
            {
                if (i == 0)
                {

                    string value1 = "line";
                    // line joins the two line boxes the same way, so "A" and "B" give "AB", the
                    // two-letter form that MainWindow's Dread reads from st[1].
                    string value2 = leftl.Text.ToUpper() + rightl.Text.ToUpper();
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }
            }
            else if (singlePoint.IsChecked == true && onlyp.Text != "")
            {
                if (i == 0)
                {

                    string value1 = "point";
                    string value2 = onlyp.Text.ToUpper();
                    if (CheckMaxOrMinPP(value1, value2))
                        send(value1, value2);
                }
            }
            else if (lcop.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                // lcop and ponl send without CheckMaxOrMinPP, so they leave maxCode and maxLetter
                // as they are.
                if (i == 0) send("lcop", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")");
            }
            else if (ponl.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                if (i == 0) send("ponl", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")");
            }
            else if (rang.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "" && left.Text != "")
            {
                // rang is sent only when CheckRang accepts lpoint, rpoint and point, each read as
                // a two-letter coordinate. Its value adds left as a fourth entry.
                if (i == 0 && CheckRang(lpoint.Text, rpoint.Text, point.Text)) send("rang", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + "," + left.Text.ToUpper() + ")");
            }
        }

        //查看r或者l是否比当前最大值大，或是比当前最小值小
        public bool CheckMaxOrMin(string chose, int rr, int ll)
        {
            // rr is a letter number, so rr + 64 is its character code, and rr = 3 raises maxCode
            // to at least 67. A zero argument means no letter and is skipped. chose is not read,
            // and the result is always true.
            if (maxCode < rr + 64 && rr != 0)
                maxCode = rr + 64;
            if (maxLetter < ll && ll != 0)
                maxLetter = ll;
            return true;

        }

        //查看r或者l是否比当前最大值大，或是比当前最小值小
        public bool CheckMaxOrMinPP(string chose, string value)
        {
            // Example: "(A,C,B)" raises maxCode to at least 67 and maxLetter to at least 3. The
            // keyword in chose is not read, and the method returns true whatever it finds.
            char[] characters = value.ToCharArray();
            for (int i = 0; i < characters.Length; i++)
            {
                // Every character is read, so letters run together all count; brackets and commas
                // lie below 'A' and never raise maxLetter.
                int rr = characters[i];
                int ll = rr - 64;
                if (maxCode < rr)
                    maxCode = rr;
                if (maxLetter < ll && ll > 0)
                    maxLetter = ll;
            }

            return true;
        }

        //声明按钮
        private void Declare_Click(object sender, RoutedEventArgs e)
        {
            // Sends the declared form of each option straight to send, without updating maxCode or
            // maxLetter: tri gives isotri, tria eqa, para para, conTri cong and simTri simtri.
            if (tri.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                string value1 = "isotri";
                string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";
                send(value1, value2);
            }
            else if (tria.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                string value1 = "eqa";
                string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";
                send(value1, value2);
            }
            else if (para.IsChecked == true && lpoint.Text != "" && rpoint.Text != "")
            {
                string value1 = "para";
                string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + ")";
                send(value1, value2);
            }
            else if (co.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
                send("col", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")");
            else if (per.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
                send("perp", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")");
            else if (midp.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
                send("midp", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")");
            else if (conTri.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "" && left.Text != "" && right.Text != "")
                send("cong", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + left.Text.ToUpper() + "," + right.Text.ToUpper() + "," + point.Text.ToUpper() + ")");
            else if (simTri.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "" && left.Text != "" && right.Text != "")
                send("simtri", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + left.Text.ToUpper() + "," + right.Text.ToUpper() + "," + point.Text.ToUpper() + ")");
            else if (tc.IsChecked == true)
                send("prove", "");
        }
        //画自动完成条件
        private void Draw_Click(object sender, RoutedEventArgs e)
        {

            // value1 stays null for options that finish elsewhere (simTri, rect and rhom through
            // Window2), for tc, and when no branch matches; then nothing is sent at the end.
            string value1 = null, value2 = null;
            if (tri.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                // Here tri gives eqtri where Declare_Click gives isotri; the other options the two
                // methods share use the same keywords.
                value1 = "eqtri";
                value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";

            }
            else if (tria.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                value1 = "eqa";
                value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";
            }
            else if (para.IsChecked == true && lpoint.Text != "" && rpoint.Text != "")
            {
                value1 = "para";
                value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + ")";
            }
            else if (co.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                value1 = "col";
                value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";

            }
            else if (per.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                value1 = "perp";
                value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";

            }
            else if (midp.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                value1 = "midp";
                value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";

            }
            else if (conTri.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "" && left.Text != "" && right.Text != "")
            {
                StringMake(1);
                value1 = "cong";
                value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + left.Text.ToUpper() + "," + right.Text.ToUpper() + "," + point.Text.ToUpper() + ")";

            }
            else if (simTri.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "" && left.Text != "" && right.Text == "")
            {
                StringMake(1);
                // This branch needs the right box empty. ReceiveSimtri builds and sends the
                // condition while this dialog is still open, once both letters pass Window2's A-Z
                // check.
                Window2 dialog = new Window2();
                dialog.send = ReceiveSimtri;
                dialog.ShowDialog();


            }
            else if (tc.IsChecked == true)
            {
                StringMake(1);


            }
            else if (rect.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "" && left.Text != "" && right.Text == "")
            {
                StringMake(1);
                // rect and rhom work the same way, and their receivers use only Window2's right
                // letter as the fourth point.
                Window2 dialog = new Window2();
                dialog.send = ReceiveRect;
                dialog.ShowDialog();

            }
            else if (rhom.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "" && left.Text != "" && right.Text == "")
            {
                StringMake(1);
                Window2 dialog = new Window2();
                dialog.send = ReceiveRhom;
                dialog.ShowDialog();
            }
            else if (squr.IsChecked == true && lpoint.Text != "" && rpoint.Text != "")
            {
                StringMake(1);
                value1 = "squr";
                // squr joins rpoint then lpoint, as StringMake does.
                value2 = rpoint.Text.ToUpper() + lpoint.Text.ToUpper();

            }
            else if (line.IsChecked == true && leftl.Text != "" && rightl.Text != "")
            {
                StringMake(1);
                value1 = "line";
                value2 = leftl.Text.ToUpper() + rightl.Text.ToUpper();

            }
            else if (singlePoint.IsChecked == true && onlyp.Text != "")
            {
                StringMake(1);
                value1 = "point";
                value2 = onlyp.Text.ToUpper();

            }
            else if (lcop.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                StringMake(1);
                value1 = "lcop";
                value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";
            }
            else if (ponl.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                StringMake(1);
                value1 = "ponl";
                value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")";
            }
            else if (rang.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "" && left.Text != "")
            {
                // Returns early when CheckRang rejects the three points, so nothing is sent.
                if (!CheckRang(lpoint.Text, rpoint.Text, point.Text)) return;
                StringMake(1);
                value1 = "rang";
                value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + "," + left.Text.ToUpper() + ")";
            }
            if (value1 != null)
            {
                // The result is not tested here; the call only raises the maxima before the send.
                CheckMaxOrMinPP(value1, value2);

                send(value1, value2);
            }
        }
        /// <summary>
        /// Window2 calls this with the letter numbers typed in its right box (r) and left box (l),
        /// A being 1, before it closes itself.
        /// </summary>
        public void ReceiveSimtri(int r, int l)
        {   //从Window2中接受参数
            // With the right box empty, as Draw_Click requires, the simTri branch of StringMake
            // does not match here.
            StringMake(0);
            if (r != 0 && l != 0)
            {
                // Five letters: lpoint, rpoint, then Window2's left and right letters, then point.
                // Boxes A, B, C with left D (l = 4) and right E (r = 5) give "(A,B,D,E,C)".
                send("simtri", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + Convert.ToChar(l + 64) + "," + Convert.ToChar(r + 64) + "," + point.Text.ToUpper() + ")");
                // r updates maxCode and l updates maxLetter.
                CheckMaxOrMin("simtri", r, l);

            }
        }
        public void ReceiveRect(int r, int l)
        {   //从Window2中接受参数
            // When lpoint, rpoint, point and left are filled, as Draw_Click requires,
            // StringMake(0) reaches its rect branch and already sends a rect condition that uses
            // left. The send below then adds another one that uses Window2's letter.
            StringMake(0);
            if (r != 0 && l != 0)
            {
                // Only r, Window2's right letter, is used, though l must still be nonzero. Boxes
                // A, B, C with right letter D send "(A,B,C,D)".
                send("rect", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + "," + Convert.ToChar(r + 64) + ")");
                // Passing 0 as the second letter leaves maxLetter unchanged.
                CheckMaxOrMin("rect", r, 0);

            }
        }
        public void ReceiveRhom(int r, int l)
        {   //从Window2中接受参数
            StringMake(0);
            if (r != 0 && l != 0)
            {
                // Same form as rect, sent under rhom.
                send("rhom", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + "," + Convert.ToChar(r + 64) + ")");
                CheckMaxOrMin("rhom", r, 0);

            }
        }


        /// <summary>
        /// 检查ABC三个点是否在一条直线上
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <param name="C"></param>
        /// <returns></returns>
        public bool CheckRang(string A, string B, string C)
        {
            // Each argument needs two characters, else the check fails; each character minus 64
            // is treated as a coordinate, so 'A' is 1.
            double k1, k2;
            int a1, a2, b1, b2, c1, c2;
            if (A.Length < 2 || B.Length < 2 || C.Length < 2) return false;
            // The text is not upper-cased here, so a lowercase 'a' gives 33 rather than 1.
            a1 = A.ToCharArray()[0] - 64;
            a2 = A.ToCharArray()[1] - 64;
            b1 = B.ToCharArray()[0] - 64;
            b2 = B.ToCharArray()[1] - 64;
            c1 = C.ToCharArray()[0] - 64;
            c2 = C.ToCharArray()[1] - 64;
            // Compares the slopes from C to A and from C to B; when a1 and b1 both equal c1 the
            // three points lie on one vertical line, whatever sign each infinite slope has.
            k1 = (a2 - c2) * 1.0 / (a1 - c1);
            k2 = (b2 - c2) * 1.0 / (b1 - c1);
            // Example: A = "AA" (1,1), B = "CC" (3,3) and C = "BB" (2,2) give k1 = k2 = 1, so the
            // result is true. If A and C are the same point, k1 is 0/0, which is NaN and compares
            // unequal to any finite k2, so the result is true only through the vertical test.
            if (k1.CompareTo(k2) == 0 || (a1 == c1 && b1 == c1))
                return true;
            return false;
        }

        private void added_Click(object sender, RoutedEventArgs e)
        {
            // tri, para and conTri go through StringMake(0), which sends eqtri, paral or contri,
            // and tria goes through StringMake(1), which sends eqa; these follow StringMake's box
            // checks.
            if (tri.IsChecked == true)
            {
                StringMake(0);



            }
            else if(tria.IsChecked == true)
            {
                StringMake(1);

            }
            else if (para.IsChecked == true)
            {
                StringMake(0);

            }
            else if (co.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {

                // col, perp and midp send directly, then record the first character of lpoint in
                // maxCode and that of rpoint in maxLetter; only these first characters count.
                send("col", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")");
                CheckMaxOrMin("col", lpoint.Text.ToUpper().ToCharArray()[0] - 64, rpoint.Text.ToUpper().ToCharArray()[0] - 64);
            }
            else if (per.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {

                send("perp", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")");
                CheckMaxOrMin("perp", lpoint.Text.ToUpper().ToCharArray()[0] - 64, rpoint.Text.ToUpper().ToCharArray()[0] - 64);
            }
            else if (midp.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {

                send("midp", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")");
                CheckMaxOrMin("midp", lpoint.Text.ToUpper().ToCharArray()[0] - 64, rpoint.Text.ToUpper().ToCharArray()[0] - 64);
            }
            else if (conTri.IsChecked == true)
            {
                StringMake(0);

            }
            else if (simTri.IsChecked == true && right.Text == "")
            {
                // Here only the right box has to be empty; ReceiveSimtri then reads lpoint, rpoint
                // and point as they stand.
                Window2 dialog = new Window2();
                dialog.send = ReceiveSimtri;
                dialog.ShowDialog();
            }
            else if (tc.IsChecked == true)
            {
                send("prove", "");
            }
            else if (rect.IsChecked == true && right.Text == "")
            {
                Window2 dialog = new Window2();
                dialog.send = ReceiveRect;
                dialog.ShowDialog();
            }
            else if (rhom.IsChecked == true && right.Text == "")
            {
                Window2 dialog = new Window2();
                dialog.send = ReceiveRhom;
                dialog.ShowDialog();
            }
            else if (squr.IsChecked == true && lpoint.Text != "" && rpoint.Text != "")
            {

                // Here squr joins lpoint then rpoint, so "A" and "B" give "AB".
                send("squr", lpoint.Text.ToUpper() + rpoint.Text.ToUpper());
                CheckMaxOrMin("squr", lpoint.Text.ToUpper().ToCharArray()[0] - 64, rpoint.Text.ToUpper().ToCharArray()[0] - 64);
            }
            else if (line.IsChecked == true && leftl.Text != "" && rightl.Text != "")
            {

                send("line", leftl.Text.ToUpper() + rightl.Text.ToUpper());
                // line sends the two line boxes joined and tracks the first letter of each.
                CheckMaxOrMin("line", leftl.Text.ToUpper().ToCharArray()[0] - 64, rightl.Text.ToUpper().ToCharArray()[0] - 64);
            }
            else if (singlePoint.IsChecked == true && onlyp.Text != "")
            {

                send("point", onlyp.Text.ToUpper());
                // A single point passes 0 as the second letter, so only maxCode can change.
                CheckMaxOrMin("point", onlyp.Text.ToUpper().ToCharArray()[0] - 64, 0);
            }
            else if (lcop.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                send("lcop", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")");
                // lcop and ponl track every character of the value through the PP check.
                CheckMaxOrMinPP("lcop", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")");
            }
            else if (ponl.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "")
            {
                send("ponl", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")");
                CheckMaxOrMinPP("ponl", "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + ")");
            }
            else if (rang.IsChecked == true && lpoint.Text != "" && rpoint.Text != "" && point.Text != "" && left.Text != "")
            {
                // rang is sent with four letters in the order lpoint, rpoint, point, left, after
                // the PP check, which returns true.
                string value1 = "rang";
                string value2 = "(" + lpoint.Text.ToUpper() + "," + rpoint.Text.ToUpper() + "," + point.Text.ToUpper() + "," + left.Text.ToUpper() + ")";
                if (CheckMaxOrMinPP(value1, value2))
                    send(value1, value2);
            }
        }

        private void rang_Click(object sender, RoutedEventArgs e)
        {

        }

        private void tril_Click(object sender, RoutedEventArgs e)
        {
            // This handler and the option handlers below only make the trip panel visible; none of
            // them changes any condition state.
            trip.Visibility = Visibility.Visible;
        }

        private void simTri_Click(object sender, RoutedEventArgs e)
        {
            trip.Visibility = Visibility.Visible;
        }

        private void para_Click(object sender, RoutedEventArgs e)
        {
            trip.Visibility = Visibility.Visible;
        }

        private void conTri_Click(object sender, RoutedEventArgs e)
        {
            trip.Visibility = Visibility.Visible;
        }

        private void co_Click(object sender, RoutedEventArgs e)
        {
            trip.Visibility = Visibility.Visible;
        }

        private void rang_Click_1(object sender, RoutedEventArgs e)
        {
            trip.Visibility = Visibility.Visible;
        }

        private void per_Click(object sender, RoutedEventArgs e)
        {
            trip.Visibility = Visibility.Visible;
        }

        private void lcop_Click(object sender, RoutedEventArgs e)
        {
            trip.Visibility = Visibility.Visible;
        }

        private void ponl_Click(object sender, RoutedEventArgs e)
        {
            trip.Visibility = Visibility.Visible;
        }

        private void midp_Click(object sender, RoutedEventArgs e)
        {
            trip.Visibility = Visibility.Visible;
        }
    }
}
