/*
 * Runs a tape calculator page. Digit buttons build an operand string in textBlock2. Operator and
 * equals buttons fold that operand into the running value shown in textBlock1 and log each step as
 * an Item row in both listBox1 and item_list, while results_list collects the running totals. Ten
 * multi-purpose buttons change meaning with myflag, which the ChangeButton methods set as they
 * swap the button images. An operand may carry one marker (√, ³√, 1/, π, ², ³ or %), which is only
 * turned into a number when the operand is used. Tapping a tape row opens an edit mode; its edits,
 * inserts and deletions end in calculate, which recomputes every running value from item_list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;

namespace Pro_Calculator
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Memory slots in save order, with the newest entry last. The memory panel saves to this
        /// end and deletes from it, and recalls through it with the len cursor.
        /// </summary>
        List<double> double_list = new List<double>();//M1～M9为存储数据
        /// <summary>
        /// Running totals. Each operator press that carries an operand, each equals and each
        /// flagged-row recalculation appends one. The tape delete button and button8 read the last
        /// element as the current total. calculate clears it and rebuilds it with one entry per
        /// starting-number or + - x ÷ row.
        /// </summary>
        List<double> results_list = new List<double>();//Tape最终结果（以前所有运算的结果存储序列表）
        /// <summary>
        /// Pending operator set by the last operator button: 1 is +, 2 is -, 3 is x and 4 is ÷. A
        /// value of 5 means equals has finished a calculation, or, during an edit, that the row
        /// keeps its own operator. The field starts at 0, which matches no operator branch.
        /// </summary>
        int flag;//判断输入运算符+-x÷=
        /// <summary>
        /// Every digit button sets this to 1 and equals sets it to 2. When an operator is pressed
        /// in the post-equals state (flag 5), a value of 1 means the new operand replaces the old
        /// total in textBlock1.
        /// </summary>
        int flag2;
        int flag3 = 0;//判断会记操作前后分隔线
        /// <summary>
        /// Mode 3 is the ESC panel shown while an edit or insert is open. Mode 4 is the same
        /// Square/Cube panel as mode 1, but opened from mode 3, so its handlers return to the ESC
        /// panel instead of the tape panel. Each of button1 to button10 branches on this value.
        /// </summary>
        int myflag = 0;//myflag=0是Tape界面；myflag=1是Square界面；myflag=2是Edit界面；
        /// <summary>
        /// Set to 1 when a memory value is recalled into textBlock1. The next operator press then
        /// logs a separator and a row holding that value as a new starting number. The operator
        /// handlers and the normal equals path reset it to 0.
        /// </summary>
        int myflag2 = 0;
        /// <summary>
        /// Index of the tape row last tapped. The edit-mode buttons and the equals edit path use
        /// it, and Insert moves it to the placeholder row it adds.
        /// </summary>
        int myIndex = 0;
        /// <summary>
        /// When true, tapping a tape row toggles its red flag instead of opening edit mode; button7
        /// in mode 0 flips it.
        /// </summary>
        bool showFlag_Red;
        /// <summary>
        /// Recall cursor into double_list, counted from 1. Recall shows double_list[len - 1] and
        /// then steps back, wrapping to the newest slot after the oldest. Saving adds one to it,
        /// and deleting resets it to the list size.
        /// </summary>
        int len = 0;
        /// <summary>
        /// Scratch list used by button8 while it recalculates red-flagged rows. It is cleared
        /// before each use and emptied again after the new total is logged.
        /// </summary>
        List<Item> item_list_flag = new List<Item>();
        /// <summary>
        /// Model of the tape. Handlers add and remove rows here and in listBox1 together, so an
        /// index names the same row in both. myOperator holds "+", "-", "x", "÷", "=", "---" for a
        /// separator, "C" for a clear, or null or empty for a starting number. myNumber holds the
        /// operand text as typed, markers included. myPath holds the red flag image path when the
        /// row is flagged.
        /// </summary>
        List<Item> item_list = new List<Item>();
        


        // 构造函数
        public MainPage()
        {
            // Builds the XAML controls that every handler uses; the fields start in tape mode with
            // myflag 0 and no pending operator.
            InitializeComponent();
            
        }

        #region 输入运算符
        //运算符“+”
        private void btn_jia_Click(object sender, RoutedEventArgs e)
        {
            // In the ESC panel (mode 3) the open edit is confirmed by equals. Here an operator
            // press only records the new operator in flag and enterImage at the end of the method,
            // and equals later applies it to the edited row.
            if (myflag != 3)
            {
                // After a memory recall, log a separator and then the recalled total as a row with
                // an empty operator. calculate treats such a row as a new starting number.
                if (myflag2 == 1)//插入操作
                {
                    Item item = new Item();
                    item.myOperator = "---";
                    item.myNumber = "--------------";
                    this.listBox1.Items.Add(item);
                    item_list.Add(item);

                    Item item2 = new Item();
                    item2.myOperator = "";
                    item2.myNumber = textBlock1.Text;
                    this.listBox1.Items.Add(item2);
                    item_list.Add(item2);
                  
                }

                // Row for this operand. Its operator is set only when a pending operator is
                // applied. The first operand and an operand typed after equals therefore keep a
                // null operator, and calculate restarts from them.
                Item item3 = new Item();
                //判断输入框中是否有数值
                if (textBlock2.Text.Length > 0)
                {
                    //化简输入框内数值
                    string value = textBlock2.Text;
                    string value2;
                    #region 对输入框中的数据进行包含%，根号，π，²，³的计算
                    // Turns the operand's marker into a plain number string, and the order of
                    // tests decides precedence, with % tested first. For example, "√16" gives 4,
                    // "³√8" gives 2, "1/4" gives 0.25, "3²" gives 9 and "2³" gives 8. double.Parse
                    // throws FormatException if the text left after the marker is removed is not a
                    // number.
                    if (value.IndexOf("%") >= 0)
                    {
                        // % is a trailing character, so it is dropped and the value divided by
                        // 100: "50%" becomes 0.5.
                        value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) / 100);
                    }
                    else
                    {
                        // "³√" also contains "√", so the square-root branch must exclude it or a
                        // cube root would be read as a square root of "√8".
                        if (value.IndexOf("√") >= 0 && (value.IndexOf("³√") < 0))
                        {
                            // √ is added as a one-character prefix, so Remove(0, 1) leaves just
                            // the radicand.
                            value2 = Convert.ToString(Math.Sqrt(double.Parse(value.Remove(0, 1))));
                        }
                        else
                        {
                            if (value.IndexOf("³√") >= 0)
                            {
                                // ³√ is a two-character prefix. The cube root is taken as a power,
                                // and writing 1.0 / 3 keeps the exponent floating point, whereas
                                // integer 1 / 3 would be 0 and give 1 for every input.
                                value2 = Convert.ToString(Math.Pow(double.Parse(value.Remove(0, 2)), 1.0 / 3));
                            }
                            else
                            {
                                if (value.IndexOf("1/") >= 0)
                                {
                                    // The "1/" prefix takes the reciprocal, so "1/4" gives 0.25.
                                    // Dividing a double by zero gives infinity instead of
                                    // throwing.
                                    value2 = Convert.ToString(1.0 / double.Parse(value.Remove(0, 2)));
                                }
                                else
                                {
                                    if (value.IndexOf("π") >= 0)
                                    {
                                        // The π suffix multiplies by the constant 3.1415926, so
                                        // "2π" gives 6.2831852.
                                        value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) * 3.1415926);
                                    }
                                    else
                                    {
                                        if (value.IndexOf("²") >= 0)
                                        {
                                            // The ² suffix parses the same bare value twice and
                                            // multiplies it by itself: "3²" gives 9.
                                            value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) * double.Parse(value.Remove(value.Length - 1, 1)));
                                        }
                                        else
                                        {
                                            if (value.IndexOf("³") >= 0 && value.IndexOf("³√") < 0)
                                            {
                                                // The ³ suffix, kept apart from the ³√ prefix, is
                                                // cubed by three multiplications: "2³" gives 8.
                                                value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) * double.Parse(value.Remove(value.Length - 1, 1)) * double.Parse(value.Remove(value.Length - 1, 1)));
                                            }
                                            else
                                            {
                                                // With no marker the typed text is used as it is and
                                                // parsed when combined below.
                                                value2 = value;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    // With no running value yet, the operand becomes the running value and the row
                    // is logged without an operator.
                    if (textBlock1.Text.Length == 0)
                    {
                        textBlock1.Text = value2;

                    }
                    else//上面已有数据的情况
                    {
                        //根据Flag来定义运算方式
                        if (flag == 1)//flag判断之前的运算符是+-x÷=
                        {
                            // The operator applied here is the previous one held in flag, not the
                            // one just pressed. For 10 + 5 -, the press of - adds 5 here, giving
                            // 15, and only then sets flag to 2.
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) + double.Parse(value2));
                            item3.myOperator = "+";
                        }
                        if (flag == 2)
                        {
                            // Subtracts from the running value: a running 10 with operand "50%"
                            // gives 10 - 0.5 = 9.5.
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) - double.Parse(value2));
                            item3.myOperator = "-";
                        }
                        if (flag == 3)
                        {
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) * double.Parse(value2));
                            item3.myOperator = "x";
                        }
                        if (flag == 4)
                        {
                            // Double division, so a zero operand puts infinity or NaN in
                            // textBlock1; the division itself does not throw.
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) / double.Parse(value2));
                            item3.myOperator = "÷";
                        }
                        // Post-equals state. A new calculation begins: log a separator row and
                        // repeat the last total in results_list.
                        if (flag == 5)
                        {
                            {
                                Item item = new Item();
                                item.myOperator = "---";
                                item.myNumber = "--------------";
                                this.listBox1.Items.Add(item);
                                item_list.Add(item);
                                // Only repeat when there is a last total to repeat.
                                if (results_list.Count > 0)
                                {
                                    int size1 = results_list.Count - 1;
                                    results_list.Add(results_list[size1]);
                                }
                            }
                            // Digits were typed after equals, so the operand replaces the old
                            // total and the equals image is cleared. With flag2 still at 2,
                            // textBlock1 keeps the previous total.
                            if (flag2 == 1)
                            {
                                textBlock1.Text = value2;
                                totalImage.Source = null;
                            }
                        }

                    }
                    // Record the running value as read back from the display text, so results_list
                    // matches what textBlock1 shows.
                    results_list.Add(double.Parse(textBlock1.Text));

                    // The raw text with its marker is stored rather than the evaluated number, so
                    // Zhuanghuan can re-evaluate it when totals are rebuilt.
                    item3.myNumber = textBlock2.Text;//将输入框内将要运算的数据存为此item的Number

                    // Add to the visible tape and to item_list together so both keep the same row
                    // order.
                    this.listBox1.Items.Add(item3);
                    item_list.Add(item3);

                    //输入后，清空输入框
                    textBlock2.Text = null;



                }
            }

            // These lines run even with an empty operand, so pressing several operators in a row
            // only replaces the pending one.
            enterImage.Source = new BitmapImage(new Uri("pic/addition.png", UriKind.Relative));
            // + takes effect when the next operand arrives, at the next operator or equals press.
            flag = 1;
            // Any memory recall has now been logged or passed over.
            myflag2 = 0;
        }

        //运算符”-“
        private void btn_jian_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as the + handler. Only the operator code and image set at the end differ;
            // the operand is combined using the previously pending operator.
            if (myflag != 3)
            {
                // The recalled memory value is logged as a new starting row after a separator.
                if (myflag2 == 1)//插入操作
                {
                    Item item = new Item();
                    item.myOperator = "---";
                    item.myNumber = "--------------";
                    this.listBox1.Items.Add(item);
                    item_list.Add(item);

                    // Repeat the last total in results_list for the separator row.
                    if (results_list.Count > 0)
                    {
                        int size1 = results_list.Count - 1;
                        results_list.Add(results_list[size1]);
                    }
                    // An empty operator makes calculate reset its running number to this recalled
                    // value.
                    Item item2 = new Item();
                    item2.myOperator = "";
                    item2.myNumber = textBlock1.Text;
                    this.listBox1.Items.Add(item2);
                    item_list.Add(item2);

                }

                // Row for the operand; its operator stays null unless a pending operator is
                // applied below.
                Item item3 = new Item();
                //判断输入框中是否有数值
                if (textBlock2.Text.Length > 0)
                {
                    //化简输入框内数值
                    string value = textBlock2.Text;
                    string value2;
                    #region 对输入框中的数据进行包含%，根号，π，²，³的计算

                    // Same marker evaluation as TextBlock2Count, written out in place.
                    if (value.IndexOf("%") >= 0)
                    {
                        value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) / 100);
                    }
                    else
                    {
                        if (value.IndexOf("√") >= 0 && (value.IndexOf("³√") < 0))
                        {
                            value2 = Convert.ToString(Math.Sqrt(double.Parse(value.Remove(0, 1))));
                        }
                        else
                        {
                            if (value.IndexOf("³√") >= 0)
                            {
                                value2 = Convert.ToString(Math.Pow(double.Parse(value.Remove(0, 2)), 1.0 / 3));
                            }
                            else
                            {
                                if (value.IndexOf("1/") >= 0)
                                {
                                    value2 = Convert.ToString(1.0 / double.Parse(value.Remove(0, 2)));
                                }
                                else
                                {
                                    if (value.IndexOf("π") >= 0)
                                    {
                                        value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) * 3.1415926);
                                    }
                                    else
                                    {
                                        if (value.IndexOf("²") >= 0)
                                        {
                                            value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) * double.Parse(value.Remove(value.Length - 1, 1)));
                                        }
                                        else
                                        {
                                            if (value.IndexOf("³") >= 0 && value.IndexOf("³√") < 0)
                                            {
                                                value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) * double.Parse(value.Remove(value.Length - 1, 1)) * double.Parse(value.Remove(value.Length - 1, 1)));
                                            }
                                            else
                                            {
                                                value2 = value;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    // First operand: it becomes the running value, and the row keeps a null
                    // operator.
                    if (textBlock1.Text.Length == 0)
                    {
                        textBlock1.Text = value2;

                    }
                    else//上面已有数据的情况
                    {
                        //根据Flag来定义运算方式
                        if (flag == 1)//flag判断之前的运算符是+-x÷=
                        {
                            // Pending + adds: running 3 with operand "2²" gives 7.
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) + double.Parse(value2));
                            item3.myOperator = "+";
                        }
                        if (flag == 2)
                        {
                            // Pending - subtracts: running 9 with operand "√4" gives 7.
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) - double.Parse(value2));
                            item3.myOperator = "-";
                        }
                        if (flag == 3)
                        {
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) * double.Parse(value2));
                            item3.myOperator = "x";
                        }
                        if (flag == 4)
                        {
                            // Pending ÷ divides: running 9 with operand "1/4" gives 9 / 0.25 = 36.
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) / double.Parse(value2));
                            item3.myOperator = "÷";
                        }
                        // After equals: separator row, then repeat the last total in results_list.
                        if (flag == 5)
                        {
                            {
                                Item item = new Item();
                                item.myOperator = "---";
                                item.myNumber = "--------------";
                                this.listBox1.Items.Add(item);
                                item_list.Add(item);
                                if (results_list.Count > 0)
                                {
                                    int size1 = results_list.Count - 1;
                                    results_list.Add(results_list[size1]);
                                }

                            }
                            // Fresh digits after equals start a new calculation from this operand.
                            if (flag2 == 1)
                            {
                                textBlock1.Text = value2;
                                totalImage.Source = null;
                            }
                        }

                    }
                    // The new running value becomes the last element of results_list.
                    results_list.Add(double.Parse(textBlock1.Text));

                    // Keep the marker text so later recalculation evaluates it again.
                    item3.myNumber = textBlock2.Text;//将输入框内将要运算的数据存为此item的Number

                    this.listBox1.Items.Add(item3);
                    item_list.Add(item3);

                    //输入后，清空输入框
                    textBlock2.Text = null;



                }
            }

            // The subtraction image shows the pending operator next to the input line.
            enterImage.Source = new BitmapImage(new Uri("pic/subtraction.png", UriKind.Relative));
            // flag 2 marks - as pending for the next operand.
            flag = 2;
            myflag2 = 0;
        }

        //运算符“x
        private void btn_chen_Click(object sender, RoutedEventArgs e)
        {
            // Multiplication handler, built the same way as the + and - handlers; ESC mode skips
            // straight to setting the pending operator.
            if (myflag != 3)
            {
                // Memory recall pending: log a separator and the recalled value as a starting row.
                if (myflag2 == 1)//插入操作
                {
                    Item item = new Item();
                    item.myOperator = "---";
                    item.myNumber = "--------------";
                    this.listBox1.Items.Add(item);
                    item_list.Add(item);

                    // Repeat the last total in results_list for the separator row.
                    if (results_list.Count > 0)
                    {
                        int size1 = results_list.Count - 1;
                        results_list.Add(results_list[size1]);
                    }
                    Item item2 = new Item();
                    item2.myOperator = "";
                    item2.myNumber = textBlock1.Text;
                    this.listBox1.Items.Add(item2);
                    item_list.Add(item2);

                }


                // Operand row; its operator is filled only when an earlier operator is applied.
                Item item3 = new Item();
                //判断输入框中是否有数值
                if (textBlock2.Text.Length > 0)
                {
                    //化简输入框内数值
                    string value = textBlock2.Text;
                    string value2;
                    #region 对输入框中的数据进行包含%，根号，π，²，³的计算

                    // Evaluate the marker; the tests run in the same order as in TextBlock2Count,
                    // so the results match.
                    if (value.IndexOf("%") >= 0)
                    {
                        value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) / 100);
                    }
                    else
                    {
                        if (value.IndexOf("√") >= 0 && (value.IndexOf("³√") < 0))
                        {
                            value2 = Convert.ToString(Math.Sqrt(double.Parse(value.Remove(0, 1))));
                        }
                        else
                        {
                            if (value.IndexOf("³√") >= 0)
                            {
                                value2 = Convert.ToString(Math.Pow(double.Parse(value.Remove(0, 2)), 1.0 / 3));
                            }
                            else
                            {
                                if (value.IndexOf("1/") >= 0)
                                {
                                    value2 = Convert.ToString(1.0 / double.Parse(value.Remove(0, 2)));
                                }
                                else
                                {
                                    if (value.IndexOf("π") >= 0)
                                    {
                                        value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) * 3.1415926);
                                    }
                                    else
                                    {
                                        if (value.IndexOf("²") >= 0)
                                        {
                                            value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) * double.Parse(value.Remove(value.Length - 1, 1)));
                                        }
                                        else
                                        {
                                            if (value.IndexOf("³") >= 0 && value.IndexOf("³√") < 0)
                                            {
                                                value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) * double.Parse(value.Remove(value.Length - 1, 1)) * double.Parse(value.Remove(value.Length - 1, 1)));
                                            }
                                            else
                                            {
                                                value2 = value;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    // No running value yet: the operand starts it.
                    if (textBlock1.Text.Length == 0)
                    {
                        textBlock1.Text = value2;

                    }
                    else//上面已有数据的情况
                    {
                        //根据Flag来定义运算方式
                        if (flag == 1)//flag判断之前的运算符是+-x÷=
                        {
                            // Pending + : running 1 with operand "50%" gives 1.5.
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) + double.Parse(value2));
                            item3.myOperator = "+";
                        }
                        if (flag == 2)
                        {
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) - double.Parse(value2));
                            item3.myOperator = "-";
                        }
                        if (flag == 3)
                        {
                            // Pending x : running 3 with operand "2π" gives 18.8495556.
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) * double.Parse(value2));
                            item3.myOperator = "x";
                        }
                        if (flag == 4)
                        {
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) / double.Parse(value2));
                            item3.myOperator = "÷";
                        }
                        // Post-equals state: separator row and a repeated total in results_list.
                        if (flag == 5)
                        {
                            {
                                Item item = new Item();
                                item.myOperator = "---";
                                item.myNumber = "--------------";
                                this.listBox1.Items.Add(item);
                                item_list.Add(item);
                                if (results_list.Count > 0)
                                {
                                    int size1 = results_list.Count - 1;
                                    results_list.Add(results_list[size1]);
                                }
                            }
                            // Typed digits after equals replace the old total.
                            if (flag2 == 1)
                            {
                                textBlock1.Text = value2;
                                totalImage.Source = null;
                            }
                        }

                    }
                    // Store the running value after this step.
                    results_list.Add(double.Parse(textBlock1.Text));

                    // The marker text is kept as entered.
                    item3.myNumber = textBlock2.Text;//将输入框内将要运算的数据存为此item的Number

                    this.listBox1.Items.Add(item3);
                    item_list.Add(item3);

                    //输入后，清空输入框
                    textBlock2.Text = null;



                }
            }

            // The multiplication image shows x as the pending operator.
            enterImage.Source = new BitmapImage(new Uri("pic/multiplication.png", UriKind.Relative));
            // flag 3 marks x as pending for the next operand.
            flag = 3;
            myflag2 = 0;
        }

        //运算符“÷”
        private void btn_chu_Click(object sender, RoutedEventArgs e)
        {
            // Division handler, with the same structure as the other operator handlers.
            if (myflag != 3)
            {
                // Memory recall pending: log it as a new starting row after a separator.
                if (myflag2 == 1)//插入操作
                {
                    Item item = new Item();
                    item.myOperator = "---";
                    item.myNumber = "--------------";
                    this.listBox1.Items.Add(item);
                    item_list.Add(item);
                    // Repeat the last total in results_list for the separator row.
                    if (results_list.Count > 0)
                    {
                        int size1 = results_list.Count - 1;
                        results_list.Add(results_list[size1]);
                    }
                    Item item2 = new Item();
                    item2.myOperator = "";
                    item2.myNumber = textBlock1.Text;
                    this.listBox1.Items.Add(item2);
                    item_list.Add(item2);
                }


                // Operand row for this press.
                Item item3 = new Item();
                //判断输入框中是否有数值
                if (textBlock2.Text.Length > 0)
                {
                    //化简输入框内数值
                    string value = textBlock2.Text;
                    string value2;
                    #region 对输入框中的数据进行包含%，根号，π，²，³的计算
                    // Marker evaluation, in the same order as TextBlock2Count.
                    if (value.IndexOf("%") >= 0)
                    {
                        value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) / 100);
                    }
                    else
                    {
                        if (value.IndexOf("√") >= 0 && (value.IndexOf("³√") < 0))
                        {
                            value2 = Convert.ToString(Math.Sqrt(double.Parse(value.Remove(0, 1))));
                        }
                        else
                        {
                            if (value.IndexOf("³√") >= 0)
                            {
                                value2 = Convert.ToString(Math.Pow(double.Parse(value.Remove(0, 2)), 1.0 / 3));
                            }
                            else
                            {
                                if (value.IndexOf("1/") >= 0)
                                {
                                    value2 = Convert.ToString(1.0 / double.Parse(value.Remove(0, 2)));
                                }
                                else
                                {
                                    if (value.IndexOf("π") >= 0)
                                    {
                                        value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) * 3.1415926);
                                    }
                                    else
                                    {
                                        if (value.IndexOf("²") >= 0)
                                        {
                                            value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) * double.Parse(value.Remove(value.Length - 1, 1)));
                                        }
                                        else
                                        {
                                            if (value.IndexOf("³") >= 0 && value.IndexOf("³√") < 0)
                                            {
                                                value2 = Convert.ToString(double.Parse(value.Remove(value.Length - 1, 1)) * double.Parse(value.Remove(value.Length - 1, 1)) * double.Parse(value.Remove(value.Length - 1, 1)));
                                            }
                                            else
                                            {
                                                value2 = value;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    // No running value yet: the operand starts it.
                    if (textBlock1.Text.Length == 0)
                    {
                        textBlock1.Text = value2;

                    }
                    else//上面已有数据的情况
                    {
                        //根据Flag来定义运算方式
                        if (flag == 1)//flag判断之前的运算符是+-x÷=
                        {
                            // Pending + adds the evaluated operand to the running value.
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) + double.Parse(value2));
                            item3.myOperator = "+";
                        }
                        if (flag == 2)
                        {
                            // Pending - subtracts it.
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) - double.Parse(value2));
                            item3.myOperator = "-";
                        }
                        if (flag == 3)
                        {
                            // Pending x multiplies by it.
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) * double.Parse(value2));
                            item3.myOperator = "x";
                        }
                        if (flag == 4)
                        {
                            // Pending ÷ : running 12 with operand "3" gives 4, and operand "³√8"
                            // gives 6.
                            textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) / double.Parse(value2));
                            item3.myOperator = "÷";
                        }
                        // Post-equals state: separator and repeated total.
                        if (flag == 5)
                        {
                            {
                                Item item = new Item();
                                item.myOperator = "---";
                                item.myNumber = "--------------";
                                this.listBox1.Items.Add(item);
                                item_list.Add(item);
                                if (results_list.Count > 0)
                                {
                                    int size1 = results_list.Count - 1;
                                    results_list.Add(results_list[size1]);
                                }
                            }
                            // Fresh digits after equals start a new calculation.
                            if (flag2 == 1)
                            {
                                textBlock1.Text = value2;
                                totalImage.Source = null;
                            }
                        }

                    }
                    // Store the running value.
                    results_list.Add(double.Parse(textBlock1.Text));

                    item3.myNumber = textBlock2.Text;//将输入框内将要运算的数据存为此item的Number

                    this.listBox1.Items.Add(item3);
                    item_list.Add(item3);

                    //输入后，清空输入框
                    textBlock2.Text = null;

                }
            }

            // The division image shows ÷ as the pending operator.
            enterImage.Source = new BitmapImage(new Uri("pic/division.png", UriKind.Relative));
            // flag 4 marks ÷ as pending for the next operand.
            flag = 4;
            myflag2 = 0;
        }

        //运算符“=”
        private void btn_deng_Click(object sender, RoutedEventArgs e)
        {
            // "Edit" and "Insert" are written into textBlock1 by the Edit-mode buttons. This text
            // is how equals tells an edit confirmation apart from finishing a calculation, and the
            // ESC button relies on it as well.
            if (textBlock1.Text == "Edit" || textBlock1.Text == "Insert")
            {
                // Keep the row's own operator for the case where no operator was pressed during
                // the edit.
                string operator1 = item_list[myIndex].myOperator;
                if (textBlock2.Text.Length == 0)//输入框为空时保留原值
                {
                    // An empty input keeps the old operand; the ESC button uses this by putting
                    // the old operand back before calling here.
                    textBlock2.Text = item_list[myIndex].myNumber;
                }

                // Replace the row at myIndex in both lists with a new Item built only from
                // operator and number, so the edit mark and any red flag are not carried over.
                this.listBox1.Items.RemoveAt(myIndex);
                item_list.RemoveAt(myIndex);

                Item item3 = new Item();

                // flag was 5 when Edit started, or 1 for Insert, and changes only if an operator
                // is pressed during the edit. A value of 1 to 4 therefore sets the row's operator.
                if (flag == 1)
                {
                    item3.myOperator = "+";
                }
                else if (flag == 2)
                {
                    item3.myOperator = "-";
                }
                else if (flag == 3)
                {
                    item3.myOperator = "x";
                }
                else if (flag == 4)
                {
                    item3.myOperator = "÷";
                }
                else
                {
                    // flag 5 (or 0) keeps the operator the row had before.
                    item3.myOperator = operator1;
                }
                // Store the new operand with any marker it carries.
                item3.myNumber = textBlock2.Text;//将输入框内将要运算的数据存为此item的Number

                this.listBox1.Items.Insert(myIndex, item3);
                item_list.Insert(myIndex, item3);

                // Recompute every running total, every = row and the display from the edited
                // item_list.
                calculate();
                textBlock2.Text = null;
                enterImage.Source = null;
                // flag 5 makes the next operand start a new calculation. ChangeButton restores the
                // tape buttons and mode 0, and the normal background replaces the edit one.
                flag = 5;
                ChangeButton();
                LayoutRoot.Background = null;
                bgImage.ImageSource = new BitmapImage(new Uri("pic/bg.png", UriKind.Relative));
                LayoutRoot.Background = bgImage;
            }
            else
            {
                // Normal equals needs a running value, an operand and an operator still pending,
                // meaning not the post-equals state.
                if (textBlock1.Text.Length > 0 && textBlock2.Text.Length > 0 && flag != 5)
                {
                    #region 对输入框中的数据进行包含%，根号，π，²，³的计算

                    // Operand row for the tape. Its operator stays null if flag is 0, which leaves
                    // the running value unchanged.
                    Item item3 = new Item();
                    if (flag == 1)
                    {
                        // Each branch evaluates the operand's marker before combining it: running
                        // 20 with pending ÷ and operand "5" gives 4.
                        string s2 = TextBlock2Count(textBlock2.Text);
                        textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) + double.Parse(s2));
                        item3.myOperator = "+";
                    }
                    if (flag == 2)
                    {
                        string s2 = TextBlock2Count(textBlock2.Text);
                        textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) - double.Parse(s2));
                        item3.myOperator = "-";
                    }
                    if (flag == 3)
                    {
                        string s2 = TextBlock2Count(textBlock2.Text);
                        textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) * double.Parse(s2));
                        item3.myOperator = "x";
                    }
                    if (flag == 4)
                    {
                        string s2 = TextBlock2Count(textBlock2.Text);
                        textBlock1.Text = Convert.ToString(double.Parse(textBlock1.Text) / double.Parse(s2));
                        item3.myOperator = "÷";
                    }
                    // Log the operand as typed, then an = row holding the new total.
                    item3.myNumber = textBlock2.Text;
                    this.listBox1.Items.Add(item3);
                    item_list.Add(item3);


                    Item item4 = new Item();
                    item4.myOperator = "=";
                    item4.myNumber = textBlock1.Text;
                    this.listBox1.Items.Add(item4);
                    item_list.Add(item4);
                    // The equals image marks textBlock1 as a finished result.
                    totalImage.Source = new BitmapImage(new Uri("pic/equals.png", UriKind.Relative));
                    textBlock2.Text = null;
                    enterImage.Source = null;
                    // flag 5 and flag2 2 mark a finished calculation. The next operator press logs
                    // a separator and keeps this total unless digits are typed first.
                    flag = 5;
                    flag2 = 2;
                    // The final total is appended once for the operand row and the = row together.
                    results_list.Add(double.Parse(textBlock1.Text));
                    #endregion
                }
                else if (textBlock1.Text.Length == 0 && textBlock2.Text.Length > 0)
                {
                    // An operand with no running value: the evaluated operand is itself the
                    // result, logged as a starting row followed by =.
                    string s2 = TextBlock2Count(textBlock2.Text);
                    textBlock1.Text = s2;

                    Item item3 = new Item();
                    // A null operator lets calculate restart from this row.
                    item3.myOperator = null;
                    item3.myNumber = textBlock2.Text;
                    this.listBox1.Items.Add(item3);
                    item_list.Add(item3);

                    Item item4 = new Item();
                    item4.myOperator = "=";
                    item4.myNumber = textBlock1.Text;
                    this.listBox1.Items.Add(item4);
                    item_list.Add(item4);
                    totalImage.Source = new BitmapImage(new Uri("pic/equals.png", UriKind.Relative));
                    textBlock2.Text = null;
                    enterImage.Source = null;
                    flag = 5;
                    flag2 = 2;
                    // The result becomes the last element of results_list.
                    results_list.Add(double.Parse(textBlock1.Text));
                }
                else if (flag == 5 && textBlock1.Text.Length > 0 && textBlock2.Text.Length > 0)
                {
                    // An operand typed after a previous equals starts a new calculation whose
                    // result is just this operand, set off from the old one by a separator.
                    string s2 = TextBlock2Count(textBlock2.Text);
                    textBlock1.Text = s2;
                    {
                        Item item = new Item();
                        item.myOperator = "---";
                        item.myNumber = "--------------";
                        this.listBox1.Items.Add(item);
                        item_list.Add(item);
                        // Repeat the last total for the separator row.
                        if (results_list.Count > 0)
                        {
                            int size1 = results_list.Count - 1;
                            results_list.Add(results_list[size1]);
                        }
                    }

                    Item item3 = new Item();
                    // Starting row for the new calculation.
                    item3.myOperator = null;
                    item3.myNumber = textBlock2.Text;
                    this.listBox1.Items.Add(item3);
                    item_list.Add(item3);

                    Item item4 = new Item();
                    item4.myOperator = "=";
                    item4.myNumber = textBlock1.Text;
                    this.listBox1.Items.Add(item4);
                    item_list.Add(item4);
                    totalImage.Source = new BitmapImage(new Uri("pic/equals.png", UriKind.Relative));
                    textBlock2.Text = null;
                    enterImage.Source = null;

                    flag = 5;
                    flag2 = 2;
                    // Record the new result.
                    results_list.Add(double.Parse(textBlock1.Text));
                }
                // Equals uses up any memory recall. With an empty operand none of the branches
                // above apply, so only this reset happens.
                myflag2 = 0;
            }
        }

        #endregion

        #region 输入Number

        //输入数字0
        private void btn_0_Click(object sender, RoutedEventArgs e)
        {
            // Typing a digit first strips any marker, so "√9" followed by 5 becomes "95", not
            // "√95".
            ChangeTextBlock2();
            // Digits are appended as text. A leading zero is kept, so 0 then 1 shows "01", which
            // double.Parse still reads as 1.
            this.textBlock2.Text = textBlock2.Text + "0";
            // flag2 1 tells the operator handlers that fresh digits were typed after an equals.
            flag2 = 1;
        }

        //输入数字1
        private void btn_1_Click(object sender, RoutedEventArgs e)
        {
            // The marker strip must come before the append; otherwise suffix markers such as π
            // would be found after the new digit and the digit itself would be removed.
            ChangeTextBlock2();
            this.textBlock2.Text = textBlock2.Text + "1";
            flag2 = 1;

        }

        //输入数字2
        private void btn_2_Click(object sender, RoutedEventArgs e)
        {
            ChangeTextBlock2();
            this.textBlock2.Text = textBlock2.Text + "2";
            flag2 = 1;
        }

        //输入数字3
        private void btn_3_Click(object sender, RoutedEventArgs e)
        {
            ChangeTextBlock2();
            // A negative operand from the sign toggle keeps its sign, so "-4" followed by 3 gives
            // "-43".
            this.textBlock2.Text = textBlock2.Text + "3";
            flag2 = 1;
        }

        //输入数字4
        private void btn_4_Click(object sender, RoutedEventArgs e)
        {
            ChangeTextBlock2();
            this.textBlock2.Text = textBlock2.Text + "4";
            flag2 = 1;
        }

        //输入数字5
        private void btn_5_Click(object sender, RoutedEventArgs e)
        {
            ChangeTextBlock2();
            this.textBlock2.Text = textBlock2.Text + "5";
            flag2 = 1;
        }

        //输入数字6
        private void btn_6_Click(object sender, RoutedEventArgs e)
        {
            ChangeTextBlock2();
            this.textBlock2.Text = textBlock2.Text + "6";
            flag2 = 1;
        }

        //输入数字7
        private void btn_7_Click(object sender, RoutedEventArgs e)
        {
            ChangeTextBlock2();
            this.textBlock2.Text = textBlock2.Text + "7";
            flag2 = 1;
        }

        //输入数字8
        private void btn_8_Click(object sender, RoutedEventArgs e)
        {
            ChangeTextBlock2();
            this.textBlock2.Text = textBlock2.Text + "8";
            flag2 = 1;
        }

        //输入数字9
        private void btn_9_Click(object sender, RoutedEventArgs e)
        {
            ChangeTextBlock2();
            this.textBlock2.Text = textBlock2.Text + "9";
            flag2 = 1;
        }

        //输入小数点“.”
        private void btn_dian_Click(object sender, RoutedEventArgs e)
        {
            // A point needs at least one character already typed and no earlier point, so an
            // operand cannot start with "." or hold two points.
            if (textBlock2.Text.Length > 0 && textBlock2.Text.IndexOf(".") < 0)//只有输入框有数字才有小数点
            {
                // Any marker is stripped before the point is added, so "2π" followed by a point
                // gives "2.".
                ChangeTextBlock2();
                this.textBlock2.Text = textBlock2.Text + ".";
            }
        }

        #endregion

        #region 改变button功能
        //删除操作
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // button1 in mode 0 removes the last tape row and recomputes.
            if (myflag == 0)//正常情况，功能为删除会记操作
            {
                if (listBox1.Items.Count > 0)
                {
                    // Remove the last row from the list box and from item_list, then recompute all
                    // totals so results_list and the = rows match the shorter tape.
                    this.listBox1.Items.RemoveAt(listBox1.Items.Count - 1);

                    //删除会记
                    if (item_list.Count > 0)
                    {
                        item_list.RemoveAt(item_list.Count - 1);
                    }

                    calculate();
                    // calculate adds no entry when no starting-number or operator row is left. An
                    // empty results_list therefore means the tape holds no numbers, and both
                    // displays and images are reset.
                    if (results_list.Count == 0)//完全删除会记
                    {
                        textBlock1.Text = null;
                        textBlock2.Text = null;
                        totalImage.Source = null;
                        enterImage.Source = null;
                    }

                }
                // Show the last remaining total in place of the value calculate wrote.
                if (results_list.Count > 0)
                {
                    textBlock1.Text = Convert.ToString(results_list[results_list.Count - 1]);
                }
            }
            else if (myflag == 1)//Square界面--》保存数据到Memory
            {
                // Save the displayed total as a new memory slot; saving 5 and then 7 shows "(M1)5"
                // and then "(M2)7".
                if (!string.IsNullOrEmpty(textBlock1.Text))
                {
                    double_list.Add(double.Parse(textBlock1.Text));
                    // Advance the recall cursor along with the new slot.
                    len++;//总保存的Memory数量条数
                    int size = double_list.Count;
                    this.textBlock3.Text = "(M" + size + ")" + double_list[size - 1];
                }
            }
            else if (myflag == 2)//Edit--》删除此条操作
            {
                // Edit-mode delete: remove the tapped row from both lists. If rows remain,
                // calculate rebuilds the totals; otherwise results_list and the display are
                // cleared directly.
                this.listBox1.Items.RemoveAt(myIndex);
                item_list.RemoveAt(myIndex);
                if (item_list.Count > 0)
                {
                    calculate();
                }
                else
                {
                    results_list.Clear();
                    textBlock1.Text = null;
                    totalImage.Source = null;
                }
                // Return to the tape buttons, mode 0 and the normal background.
                ChangeButton();
                LayoutRoot.Background = null;
                bgImage.ImageSource = new BitmapImage(new Uri("pic/bg.png", UriKind.Relative));
                LayoutRoot.Background = bgImage;
            }
            else if (myflag == 3)//会记功能--》ESC
            {
                // ESC puts the row's original operand back and sets flag 5 so equals keeps the
                // original operator. Equals then rewrites the row with those values and
                // recalculates, which removes the edit mark. For an inserted row this keeps the
                // placeholder + 0.
                textBlock2.Text = item_list[myIndex].myNumber;//恢复原值，同OK退出
                flag = 5;
                btn_deng_Click(sender, e);
                ChangeButton();
                LayoutRoot.Background = null;
                bgImage.ImageSource = new BitmapImage(new Uri("pic/bg.png", UriKind.Relative));
                LayoutRoot.Background = bgImage;

            }
            else if (myflag == 4)//Cube界面--》保存数据到Memory
            {
                // Memory save from the panel opened during an edit; it works the same way as in
                // mode 1.
                if (!string.IsNullOrEmpty(textBlock1.Text))
                {
                    double_list.Add(double.Parse(textBlock1.Text));
                    len++;//总保存的Memory数量条数
                    int size = double_list.Count;
                    this.textBlock3.Text = "(M" + size + ")" + double_list[size - 1];
                }
            }

        }

        //运算操作--》退格
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Backspace in the tape panel.
            if (myflag == 0)
            {
                if (textBlock2.Text.Length > 0)
                {
                    string s = this.textBlock2.Text;
                    s = s.Remove(s.Length - 1, 1);
                    // After the last character is dropped, text with no digit left is cleared. The
                    // "1/" prefix is ignored for this test because its 1 is not part of the
                    // number. So "√5" becomes empty rather than "√", "1/4" becomes empty rather
                    // than "1/", and "-5" becomes empty rather than "-".
                    if (s.Replace("1/", "").IndexOfAny("0123456789".ToCharArray()) < 0)//只剩符号或标记时清空
                    {
                        s = "";
                    }
                    this.textBlock2.Text = s;
                }
            }
            else if (myflag == 1)
            {
                // Square panel √ button: toggles a √ prefix and replaces any other marker, keeping
                // at most one. "9" becomes "√9", "√9" becomes "9", and "9²" becomes "√9".
                if (textBlock2.Text.Length > 0)
                {
                    string s = textBlock2.Text;
                    if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
                    {
                        // Removing the √ prefix toggles it off.
                        this.textBlock2.Text = s.Remove(0, 1);
                    }
                    else
                    {
                        if (s.IndexOf("³√") >= 0)
                        {
                            // ³√ is swapped for √ by dropping its two characters.
                            this.textBlock2.Text = "√" + s.Remove(0, 2);
                        }
                        else
                        {
                            if (s.IndexOf("1/") >= 0)
                            {
                                // A "1/" prefix is replaced by √: "1/4" becomes "√4".
                                this.textBlock2.Text = "√" + s.Remove(0, 2);
                            }
                            else
                            {
                                if (s.IndexOf("π") >= 0)
                                {
                                    // A trailing π is replaced by a leading √: "2π" becomes "√2".
                                    this.textBlock2.Text = "√" + s.Remove(s.Length - 1, 1);
                                }
                                else
                                {
                                    if (s.IndexOf("²") >= 0)
                                    {
                                        this.textBlock2.Text = "√" + s.Remove(s.Length - 1, 1);
                                    }
                                    else
                                    {
                                        if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                        {
                                            this.textBlock2.Text = "√" + s.Remove(s.Length - 1, 1);
                                        }
                                        else
                                        {
                                            if (s.IndexOf("%") >= 0)
                                            {
                                                this.textBlock2.Text = "√" + s.Remove(s.Length - 1, 1);
                                            }
                                            else
                                            {
                                                // A plain number gets the √ prefix.
                                                this.textBlock2.Text = "√" + textBlock2.Text;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The panel closes after one marker is applied and the tape buttons (mode 0)
                    // come back.
                    ChangeButton();

                }
            }
            else if (myflag == 2)//Edit----》Edit
            {
                // Edit: "Edit" in textBlock1 is what equals checks to take the edit path. The
                // row's operator image and operand are loaded so they can be changed.
                textBlock1.Text = "Edit";
                Item item = item_list[myIndex];

                // = rows hold computed totals, so Edit does nothing on them.
                if (item.myOperator != "=")
                {
                    if (item.myOperator == "+")
                    {
                        enterImage.Source = new BitmapImage(new Uri("pic/addition.png", UriKind.Relative));
                    }
                    else if (item.myOperator == "-")
                    {
                        enterImage.Source = new BitmapImage(new Uri("pic/subtraction.png", UriKind.Relative));
                    }
                    else if (item.myOperator == "x")
                    {
                        enterImage.Source = new BitmapImage(new Uri("pic/multiplication.png", UriKind.Relative));
                    }
                    else if (item.myOperator == "÷")
                    {
                        enterImage.Source = new BitmapImage(new Uri("pic/division.png", UriKind.Relative));
                    }


                    textBlock2.Text = item.myNumber;
                    flag = 5;//未按运算符时保留原运算符
                    LayoutRoot.Background = null;
                    bgImage.ImageSource = new BitmapImage(new Uri("pic/bg2.png", UriKind.Relative));
                    LayoutRoot.Background = bgImage;
                    // Switch to the ESC panel (mode 3) with the edit background. Equals (OK) or
                    // button1 (ESC) ends the edit.
                    ChangeButton3();
                }

            }
            else if (myflag == 3)
            {
                // Backspace while an edit is open, with the same rule as in the tape panel.
                if (textBlock2.Text.Length > 0)
                {
                    string s = this.textBlock2.Text;
                    s = s.Remove(s.Length - 1, 1);
                    if (s.Replace("1/", "").IndexOfAny("0123456789".ToCharArray()) < 0)//只剩符号或标记时清空
                    {
                        s = "";
                    }
                    this.textBlock2.Text = s;
                }
            }
            else if (myflag == 4)
            {
                // Same √ toggle as mode 1, but this panel was opened during an edit, so it returns
                // to the ESC panel through ChangeButton3.
                if (textBlock2.Text.Length > 0)
                {
                    string s = textBlock2.Text;
                    if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
                    {
                        this.textBlock2.Text = s.Remove(0, 1);
                    }
                    else
                    {
                        if (s.IndexOf("³√") >= 0)
                        {
                            this.textBlock2.Text = "√" + s.Remove(0, 2);
                        }
                        else
                        {
                            if (s.IndexOf("1/") >= 0)
                            {
                                this.textBlock2.Text = "√" + s.Remove(0, 2);
                            }
                            else
                            {
                                if (s.IndexOf("π") >= 0)
                                {
                                    this.textBlock2.Text = "√" + s.Remove(s.Length - 1, 1);
                                }
                                else
                                {
                                    if (s.IndexOf("²") >= 0)
                                    {
                                        this.textBlock2.Text = "√" + s.Remove(s.Length - 1, 1);
                                    }
                                    else
                                    {
                                        if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                        {
                                            this.textBlock2.Text = "√" + s.Remove(s.Length - 1, 1);
                                        }
                                        else
                                        {
                                            if (s.IndexOf("%") >= 0)
                                            {
                                                this.textBlock2.Text = "√" + s.Remove(s.Length - 1, 1);
                                            }
                                            else
                                            {
                                                this.textBlock2.Text = "√" + textBlock2.Text;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    ChangeButton3();

                }
            }
        }

        //运算操作--》全清
        private void button3_Click(object sender, RoutedEventArgs e)
        {
            if (myflag == 0)//正常情况，功能为清除全部会记
            {
                // Clearing everything asks first. It empties both displays, both tape lists and
                // results_list, but keeps the memory slots.
                MessageBoxResult result = MessageBox.Show("Sure to clear all records?", "Prompt", MessageBoxButton.OKCancel);
                if (result == MessageBoxResult.OK)
                {
                    textBlock1.Text = null;
                    textBlock2.Text = null;
                    listBox1.Items.Clear();
                    item_list.Clear();
                    totalImage.Source = null;
                    enterImage.Source = null;
                    results_list.Clear();
                }

            }
            else if (myflag == 1)//调用Memory中保存的数据
            {
                // Recall walks memory down from the cursor. With slots [5, 7] and len 2, presses
                // show 7 (M2), then 5 (M1), then 7 again.
                if (len > 0)
                {
                    this.textBlock3.Text = "(M" + len + ")" + double_list[len - 1];
                    textBlock1.Text = Convert.ToString(double_list[len - 1]);
                    len--;
                    // Reaching 0 wraps the cursor back to the newest slot.
                    if (len == 0)
                    {
                        len = double_list.Count;
                    }
                    // The next operator press logs the recalled value as a new starting row.
                    myflag2 = 1;
                }
            }
            else if (myflag == 2)//Insert回到正常操作
            {
                // Insert: take the mark off the tapped row by giving the list box a fresh copy,
                // then add a marked placeholder + 0 row right after it in both lists.
                string s1 = item_list[myIndex].myOperator;
                string s2 = item_list[myIndex].myNumber;
                //删除操作后，在原操作处显示一个新的操作
                this.listBox1.Items.RemoveAt(myIndex);
                Item item = new Item();
                item.myOperator = s1;
                item.myNumber = s2;
                this.listBox1.Items.Insert(myIndex, item);
                item_list[myIndex].myFlag = null;

                Item item2 = new Item();
                item2.myFlag = "../pic/mark.png";
                item2.myOperator = "+";
                item2.myNumber = Convert.ToString(0);
                this.listBox1.Items.Insert(myIndex + 1, item2);
                item_list.Insert(myIndex + 1, item2);
                // myIndex now names the placeholder, so equals replaces it with the typed operand
                // and the operator chosen during the insert.
                myIndex = myIndex + 1;



                // "Insert" is the text equals checks to take the edit path.
                textBlock1.Text = "Insert";


                totalImage.Source = new BitmapImage(new Uri("", UriKind.Relative));
                textBlock2.Text = "";
                enterImage.Source = new BitmapImage(new Uri("pic/addition.png", UriKind.Relative));
                // + is the default operator for the inserted row; pressing another operator before
                // equals changes flag.
                flag = 1;
                ChangeButton3();
            }
            else if (myflag == 4)
            {
                if (len > 0)
                {
                    // Memory recall from the panel opened during an edit, with the same cycling as
                    // in mode 1.
                    this.textBlock3.Text = "(M" + len + ")" + double_list[len - 1];
                    textBlock1.Text = Convert.ToString(double_list[len - 1]);
                    len--;
                    if (len == 0)
                    {
                        len = double_list.Count;
                    }
                    myflag2 = 1;
                }
            }


        }

        //运算操作--》正常情况，功能为clear
        private void button4_Click(object sender, RoutedEventArgs e)
        {
            // Clear in the tape panel.
            if (myflag == 0)
            {
                #region 清除输入框内数值，但显示在会计内

                // The operand is discarded, and a separator and a C row are logged. The running
                // total in textBlock1 is unchanged.
                Item item = new Item();
                item.myOperator = "---";
                item.myNumber = "--------------";
                this.listBox1.Items.Add(item);
                item_list.Add(item);
                Item item2 = new Item();
                item2.myOperator = "C";
                item2.myNumber = null;
                this.listBox1.Items.Add(item2);
                item_list.Add(item2);
                textBlock2.Text = null;

                // The last total is repeated in results_list, so its last element still gives the
                // same running total.
                if (results_list.Count > 0)
                {
                    int size1 = results_list.Count - 1;
                    results_list.Add(results_list[size1]);
                }
                if (results_list.Count > 0)
                {
                    int size = results_list.Count - 1;
                    results_list.Add(results_list[size]);
                }

                #endregion
            }
            else if (myflag == 1)//Square
            {
                #region 将之前的数值比如19.5，变为³√19.5；0.8变为³√0.8。
                // Toggles the ³√ prefix and replaces any other marker: "8" becomes "³√8", "√8"
                // becomes "³√8", and "³√8" goes back to "8".
                if (textBlock2.Text.Length > 0)
                {
                    string s = textBlock2.Text;
                    // The √ test excludes ³√ because "³√" also contains √.
                    if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
                    {
                        this.textBlock2.Text = "³√" + s.Remove(0, 1);
                    }
                    else
                    {
                        if (s.IndexOf("³√") >= 0)
                        {
                            // An existing ³√ prefix is removed, toggling it off.
                            this.textBlock2.Text = s.Remove(0, 2);
                        }
                        else
                        {
                            if (s.IndexOf("1/") >= 0)
                            {
                                this.textBlock2.Text = "³√" + s.Remove(0, 2);
                            }
                            else
                            {
                                if (s.IndexOf("π") >= 0)
                                {
                                    this.textBlock2.Text = "³√" + s.Remove(s.Length - 1, 1);
                                }
                                else
                                {
                                    if (s.IndexOf("²") >= 0)
                                    {
                                        this.textBlock2.Text = "³√" + s.Remove(s.Length - 1, 1);
                                    }
                                    else
                                    {
                                        if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                        {
                                            this.textBlock2.Text = "³√" + s.Remove(s.Length - 1, 1);
                                        }
                                        else
                                        {
                                            if (s.IndexOf("%") >= 0)
                                            {
                                                this.textBlock2.Text = "³√" + s.Remove(s.Length - 1, 1);
                                            }
                                            else
                                            {
                                                this.textBlock2.Text = "³√" + textBlock2.Text;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Back to the tape buttons once the marker is set.
                    ChangeButton();

                }
                #endregion
            }
            else if (myflag == 2)//Edit--》total
            {
                // Total: fold the tape from its first row to the tapped row and insert an = row
                // with that subtotal right after it. The Edit panel stays open.
                calculate2();
            }
            else if (myflag == 3)//会记功能__》OK
            {
                // In the ESC panel this clears the typed operand and resets the pending operator
                // to +, while the edit stays open.
                textBlock2.Text = "";
                enterImage.Source = new BitmapImage(new Uri("pic/addition.png", UriKind.Relative));
                flag = 1;
            }
            else if (myflag == 4)//Cube
            {
                #region 将之前的数值比如19.5，变为³√19.5；0.8变为³√0.8。

                // Same ³√ toggle for the panel opened during an edit; it returns to the ESC panel.
                if (textBlock2.Text.Length > 0)
                {
                    string s = textBlock2.Text;
                    if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
                    {
                        this.textBlock2.Text = "³√" + s.Remove(0, 1);
                    }
                    else
                    {
                        if (s.IndexOf("³√") >= 0)
                        {
                            // An existing ³√ prefix is removed.
                            this.textBlock2.Text = s.Remove(0, 2);
                        }
                        else
                        {
                            if (s.IndexOf("1/") >= 0)
                            {
                                this.textBlock2.Text = "³√" + s.Remove(0, 2);
                            }
                            else
                            {
                                if (s.IndexOf("π") >= 0)
                                {
                                    this.textBlock2.Text = "³√" + s.Remove(s.Length - 1, 1);
                                }
                                else
                                {
                                    if (s.IndexOf("²") >= 0)
                                    {
                                        this.textBlock2.Text = "³√" + s.Remove(s.Length - 1, 1);
                                    }
                                    else
                                    {
                                        if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                        {
                                            this.textBlock2.Text = "³√" + s.Remove(s.Length - 1, 1);
                                        }
                                        else
                                        {
                                            if (s.IndexOf("%") >= 0)
                                            {
                                                this.textBlock2.Text = "³√" + s.Remove(s.Length - 1, 1);
                                            }
                                            else
                                            {
                                                this.textBlock2.Text = "³√" + textBlock2.Text;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    ChangeButton3();

                }

                #endregion
            }

        }

        //运算操作--》正常情况，功能为%
        private void button5_Click(object sender, RoutedEventArgs e)
        {
            // Percent toggle on the operand, also while an edit is open. It adds %, replacing
            // another marker, or removes an existing %; "50" becomes "50%", which evaluates to
            // 0.5.
            if (myflag == 0 || myflag == 3)
            {
                #region 给输入框内数值加%或去掉%
                string s = this.textBlock2.Text;
                if (s.Length > 0)
                {
                    if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
                    {
                        // A √ prefix is replaced by a % suffix: "√9" becomes "9%".
                        this.textBlock2.Text = s.Remove(0, 1) + "%";
                    }
                    else
                    {
                        if (s.IndexOf("³√") >= 0)
                        {
                            this.textBlock2.Text = s.Remove(0, 2) + "%";
                        }
                        else
                        {
                            if (s.IndexOf("1/") >= 0)
                            {
                                this.textBlock2.Text = s.Remove(0, 2) + "%";
                            }
                            else
                            {
                                if (s.IndexOf("π") >= 0)
                                {
                                    this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "%";
                                }
                                else
                                {
                                    if (s.IndexOf("²") >= 0)
                                    {
                                        this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "%";
                                    }
                                    else
                                    {
                                        if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                        {
                                            this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "%";
                                        }
                                        else
                                        {
                                            if (s.IndexOf("%") >= 0)
                                            {
                                                // % is tested last, so only a number whose single
                                                // marker is % reaches this branch and loses it.
                                                this.textBlock2.Text = s.Remove(s.Length - 1, 1);
                                            }
                                            else
                                            {
                                                // A plain number gets the % suffix.
                                                this.textBlock2.Text = s + "%";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            else if (myflag == 1)//清除Memory中数据
            {
                // Delete the newest memory slot and reset the recall cursor to the new count. The
                // label then shows the new newest slot, or is cleared when none remain.
                if (double_list.Count > 0)
                {
                    double_list.RemoveAt(double_list.Count - 1);
                    len = double_list.Count;
                    int size = double_list.Count;
                    if (size > 0)
                    {
                        this.textBlock3.Text = "(M" + size + ")" + double_list[size - 1];
                    }
                    else
                    {
                        this.textBlock3.Text = null;
                    }
                }
            }
            else if (myflag == 2)//什么都不做
            { }
            else if (myflag == 4)//清除Memory中数据
            {
                // Memory delete from the panel opened during an edit, the same as in mode 1.
                if (double_list.Count > 0)
                {
                    double_list.RemoveAt(double_list.Count - 1);
                    len = double_list.Count;

                    int size = double_list.Count;
                    if (size > 0)
                    {
                        this.textBlock3.Text = "(M" + size + ")" + double_list[size - 1];
                    }
                    else
                    {
                        this.textBlock3.Text = null;
                    }

                }
            }

        }

        //运算操作--》正常情况，功能为+-
        private void button6_Click(object sender, RoutedEventArgs e)
        {
            // Sign toggle: the operand is evaluated first and the negated plain number stored, so
            // "√16" becomes "-4" and the marker is gone; "-4" becomes "4".
            if (myflag == 0 || myflag == 3)
            {
                if (textBlock2.Text.Length > 0)//切换输入框数值正负性
                {
                    textBlock2.Text = Convert.ToString(double.Parse(TextBlock2Count(textBlock2.Text)) * (-1));
                }
            }
            else if (myflag == 1)//数值变为1/。。
            {
                // Reciprocal toggle: add a "1/" prefix, replacing any other marker, or remove an
                // existing one; "4" becomes "1/4", which evaluates to 0.25.
                if (textBlock2.Text.Length > 0)
                {
                    string s = textBlock2.Text;

                    if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
                    {
                        this.textBlock2.Text ="1/" + s.Remove(0, 1);
                    }
                    else
                    {
                        if (s.IndexOf("³√") >= 0)
                        {
                            this.textBlock2.Text ="1/"+ s.Remove(0, 2);
                        }
                        else
                        {
                            if (s.IndexOf("1/") >= 0)
                            {
                                // An existing "1/" prefix is removed, toggling it off.
                                this.textBlock2.Text = s.Remove(0, 2);
                            }

                            else
                            {
                                if (s.IndexOf("π") >= 0)
                                {
                                    this.textBlock2.Text = "1/" + s.Remove(s.Length - 1, 1);
                                }
                                else
                                {
                                    if (s.IndexOf("²") >= 0)
                                    {
                                        this.textBlock2.Text ="1/"+ s.Remove(s.Length - 1, 1);
                                    }
                                    else
                                    {
                                        if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                        {
                                            this.textBlock2.Text = "1/" + s.Remove(s.Length - 1, 1);
                                        }
                                        else
                                        {
                                            if (s.IndexOf("%") >= 0)
                                            {
                                                this.textBlock2.Text ="1/"+ s.Remove(s.Length - 1, 1);
                                            }
                                            else
                                            {
                                                this.textBlock2.Text = "1/"+textBlock2.Text;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Back to the tape buttons once the marker is set.
                    ChangeButton();

                }
            }
            else if (myflag == 2)//什么都不做
            { }
            else if (myflag == 4)
            {
                // Same reciprocal toggle for the panel opened during an edit; it returns to the
                // ESC panel.
                if (textBlock2.Text.Length > 0)
                {
                    string s = textBlock2.Text;

                    if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
                    {
                        this.textBlock2.Text = "1/" + s.Remove(0, 1);
                    }
                    else
                    {
                        if (s.IndexOf("³√") >= 0)
                        {
                            this.textBlock2.Text = "1/" + s.Remove(0, 2);
                        }
                        else
                        {
                            if (s.IndexOf("1/") >= 0)
                            {
                                this.textBlock2.Text = s.Remove(0, 2);
                            }

                            else
                            {
                                if (s.IndexOf("π") >= 0)
                                {
                                    this.textBlock2.Text = "1/" + s.Remove(s.Length - 1, 1);
                                }
                                else
                                {
                                    if (s.IndexOf("²") >= 0)
                                    {
                                        this.textBlock2.Text = "1/" + s.Remove(s.Length - 1, 1);
                                    }
                                    else
                                    {
                                        if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                        {
                                            this.textBlock2.Text = "1/" + s.Remove(s.Length - 1, 1);
                                        }
                                        else
                                        {
                                            if (s.IndexOf("%") >= 0)
                                            {
                                                this.textBlock2.Text = "1/" + s.Remove(s.Length - 1, 1);
                                            }
                                            else
                                            {
                                                this.textBlock2.Text = "1/" + textBlock2.Text;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    ChangeButton3();

                }
            }
        }

        //运算操作--》正常情况，功能为红色标记
        private void button7_Click(object sender, RoutedEventArgs e)
        {

            if (myflag == 0)
            {
                #region 会计界面，红色和白色标记的切换
                // Flip red-flag mode and its button image. While it is on, tapping a tape row
                // flags or unflags it instead of opening Edit.
                if (showFlag_Red == true)
                {
                    showFlag_Red = false;
                    button7.Background = null;
                    button7Image.ImageSource = new BitmapImage(new Uri("pic/flag.png", UriKind.Relative));
                    button7.Background = button7Image;
                }
                else
                {
                    showFlag_Red = true;
                    button7.Background = null;
                    button7Image.ImageSource = new BitmapImage(new Uri("pic/flag_red.png", UriKind.Relative));
                    button7.Background = button7Image;
                }
                #endregion
            }
            else if (myflag == 1)
            {
                // π toggle: append π, replacing any other marker, or remove it; "2" becomes "2π",
                // which evaluates to 6.2831852.
                if (textBlock2.Text.Length > 0)
                {
                    string s = textBlock2.Text;
                    if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
                    {
                        this.textBlock2.Text = s.Remove(0, 1) + "π";
                    }
                    else
                    {
                        if (s.IndexOf("³√") >= 0)
                        {
                            this.textBlock2.Text = s.Remove(0, 2) + "π";
                        }
                        else
                        {
                            if (s.IndexOf("1/") >= 0)
                            {
                                this.textBlock2.Text = s.Remove(0, 2) + "π";
                            }

                            else
                            {
                                if (s.IndexOf("π") >= 0)
                                {
                                    // An existing π suffix is removed.
                                    this.textBlock2.Text = s.Remove(s.Length - 1, 1);
                                }
                                else
                                {
                                    if (s.IndexOf("²") >= 0)
                                    {
                                        this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "π";
                                    }
                                    else
                                    {
                                        if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                        {
                                            this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "π";
                                        }
                                        else
                                        {
                                            if (s.IndexOf("%") >= 0)
                                            {
                                                this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "π";
                                            }
                                            else
                                            {
                                                this.textBlock2.Text = textBlock2.Text + "π";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Back to the tape buttons.
                    ChangeButton();

                }
            }
            else if (myflag == 2)//什么都不做
            {
            }
            else if (myflag == 4)
            {
                // Same π toggle for the panel opened during an edit; it returns to the ESC panel.
                if (textBlock2.Text.Length > 0)
                {
                    string s = textBlock2.Text;
                    if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
                    {
                        this.textBlock2.Text = s.Remove(0, 1) + "π";
                    }
                    else
                    {
                        if (s.IndexOf("³√") >= 0)
                        {
                            this.textBlock2.Text = s.Remove(0, 2) + "π";
                        }
                        else
                        {
                            if (s.IndexOf("1/") >= 0)
                            {
                                this.textBlock2.Text = s.Remove(0, 2) + "π";
                            }

                            else
                            {
                                if (s.IndexOf("π") >= 0)
                                {
                                    this.textBlock2.Text = s.Remove(s.Length - 1, 1);
                                }
                                else
                                {
                                    if (s.IndexOf("²") >= 0)
                                    {
                                        this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "π";
                                    }
                                    else
                                    {
                                        if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                        {
                                            this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "π";
                                        }
                                        else
                                        {
                                            if (s.IndexOf("%") >= 0)
                                            {
                                                this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "π";
                                            }
                                            else
                                            {
                                                this.textBlock2.Text = textBlock2.Text + "π";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    ChangeButton3();

                }
            }
        }

        //运算操作--》正常情况，功能为计算红色标记的操作
        private void button8_Click(object sender, RoutedEventArgs e)
        {

            if (myflag == 0)
            {
                #region 显示会记界面Tape中红色标记的操作
                // Collect the red-flagged rows in tape order, identified by their red flag path.
                item_list_flag.Clear();
                for (int i = 0; i < item_list.Count; i++)
                {
                    if (item_list[i].myPath == "../pic/flag_red.png")
                    {
                        item_list_flag.Add(item_list[i]);
                    }
                }
                if (item_list_flag.Count > 0)
                {
                    double total = 0.0;

                    for (int i = 0; i < item_list_flag.Count; i++)
                    {
                        // The flag is cleared on the collected objects themselves. Those objects
                        // also sit at their original index in item_list, so the original rows lose
                        // their flag in item_list as well.
                        item_list_flag[i].myPath = "";
                        if (item_list_flag[i].myOperator == "+")
                        {
                            this.listBox1.Items.Add(item_list_flag[i]);
                        }
                        else if (item_list_flag[i].myOperator == "-")
                        {
                            this.listBox1.Items.Add(item_list_flag[i]);
                        }
                        else if (item_list_flag[i].myOperator == "x")
                        {
                            this.listBox1.Items.Add(item_list_flag[i]);
                        }
                        else if (item_list_flag[i].myOperator == "÷")
                        {
                            this.listBox1.Items.Add(item_list_flag[i]);
                        }
                        else if (item_list_flag[i].myOperator == "=")
                        {
                            // An = row is re-added as a + row carrying its total, so a flagged
                            // total is added into the new sum instead of ending it.
                            Item item5 = new Item();
                            item5.myOperator = "+";
                            item5.myNumber = item_list_flag[i].myNumber;
                            item_list_flag[i] = item5;
                            this.listBox1.Items.Add(item_list_flag[i]);
                        }
                        else
                        {
                            this.listBox1.Items.Add(item_list_flag[i]);
                        }
                        // Each flagged row is appended to the tape, so the last
                        // item_list_flag.Count rows of item_list are the ones folded below.
                        item_list.Add(item_list_flag[i]);
                    }

                    //得到之前的会计总数（处理后的计算）
                    if (item_list[item_list.Count - 1].myOperator == "=" || item_list[item_list.Count - 1].myOperator == null)
                    {
                        // A last appended row that is a starting number gives the start value.
                        // Failing that, a first flagged row that is a starting number gives it,
                        // and otherwise the last tape total does. For example, rows "+5" and "x2"
                        // with a tape total of 10 give 10, then 15, then 30.
                        total = double.Parse(Zhuanghuan(item_list.Count - 1));
                    }
                    else if (item_list_flag[0].myOperator == null)
                    {
                        total = double.Parse(Zhuanghuan(item_list.Count - item_list_flag.Count));
                    }
                    else
                    {
                        total = results_list[results_list.Count - 1];
                    }

                    //将红色标记的操作重新运算存为item
                    for (int i = 0; i < item_list_flag.Count; i++)
                    {
                        // Each flagged row's number is read from its appended copy at the end of
                        // the tape. Rows with a null operator or codes such as "C" or "---" leave
                        // the total unchanged.
                        string number = Zhuanghuan(item_list.Count - item_list_flag.Count + i);
                        if (item_list_flag[i].myOperator == "+")
                        {
                            total += (double.Parse(number));
                            // Each step's total is also appended to results_list.
                            results_list.Add(total);
                        }
                        else if (item_list_flag[i].myOperator == "-")
                        {
                            total -= (double.Parse(number));
                            results_list.Add(total);
                        }
                        else if (item_list_flag[i].myOperator == "x")
                        {
                            total *= (double.Parse(number));
                            results_list.Add(total);
                        }
                        else if (item_list_flag[i].myOperator == "÷")
                        {
                            total /= (double.Parse(number));
                            results_list.Add(total);
                        }
                    }

                    // Close with an = row and show the total; results_list gets the total once
                    // more for this row.
                    Item item4 = new Item();
                    item4.myOperator = "=";
                    item4.myNumber = Convert.ToString(total);
                    this.listBox1.Items.Add(item4);
                    item_list.Add(item4);
                    this.textBlock1.Text = Convert.ToString(total);
                    totalImage.Source = new BitmapImage(new Uri("pic/equals.png", UriKind.Relative));
                    results_list.Add(total);
                    item_list_flag.Clear();
                } 
                #endregion
            }
            else if (myflag == 1)
            {
                // ² toggle: append ², replacing any other marker, or remove it; "3" becomes "3²",
                // which evaluates to 9.
                if (textBlock2.Text.Length > 0)
                {
                    string s = textBlock2.Text;

                    if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
                    {
                        this.textBlock2.Text = s.Remove(0, 1) + "²";
                    }
                    else
                    {
                        if (s.IndexOf("³√") >= 0)
                        {
                            this.textBlock2.Text = s.Remove(0, 2) + "²";
                        }
                        else
                        {
                            if (s.IndexOf("1/") >= 0)
                            {
                                this.textBlock2.Text = s.Remove(0, 2) + "²";
                            }

                            else
                            {
                                if (s.IndexOf("π") >= 0)
                                {
                                    this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "²";
                                }
                                else
                                {
                                    if (s.IndexOf("²") >= 0)
                                    {
                                        // An existing ² suffix is removed.
                                        this.textBlock2.Text = s.Remove(s.Length - 1, 1);
                                    }
                                    else
                                    {
                                        if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                        {
                                            this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "²";
                                        }
                                        else
                                        {
                                            if (s.IndexOf("%") >= 0)
                                            {
                                                this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "²";
                                            }
                                            else
                                            {
                                                this.textBlock2.Text = textBlock2.Text + "²";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Back to the tape buttons.
                    ChangeButton();

                }
            }

            else if (myflag == 4)
            {
                // Same ² toggle for the panel opened during an edit; it returns to the ESC panel.
                if (textBlock2.Text.Length > 0)
                {
                    string s = textBlock2.Text;
                    if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
                    {
                        this.textBlock2.Text = s.Remove(0, 1) + "²";
                    }
                    else
                    {
                        if (s.IndexOf("³√") >= 0)
                        {
                            this.textBlock2.Text = s.Remove(0, 2) + "²";
                        }
                        else
                        {
                            if (s.IndexOf("1/") >= 0)
                            {
                                this.textBlock2.Text = s.Remove(0, 2) + "²";
                            }

                            else
                            {
                                if (s.IndexOf("π") >= 0)
                                {
                                    this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "²";
                                }
                                else
                                {
                                    if (s.IndexOf("²") >= 0)
                                    {
                                        this.textBlock2.Text = s.Remove(s.Length - 1, 1);
                                    }
                                    else
                                    {
                                        if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                        {
                                            this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "²";
                                        }
                                        else
                                        {
                                            if (s.IndexOf("%") >= 0)
                                            {
                                                this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "²";
                                            }
                                            else
                                            {
                                                this.textBlock2.Text = textBlock2.Text + "²";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    ChangeButton3();

                }
            }
        }

        //运算操作--》正常情况，功能为帮助界面
        private void button9_Click(object sender, RoutedEventArgs e)
        {
            // In the tape panel this button opens the help page.
            if (myflag == 0)
            {
                //跳转界面
                this.NavigationService.Navigate(new Uri("/HelpPage.xaml", UriKind.Relative));
            }
            else if (myflag == 1)
            {
                // Back from the Square panel to the tape buttons.
                ChangeButton();
            }
            else if (myflag == 2)//什么都不做
            { }
            else if (myflag == 4)
            {
                // Back from the mode 4 panel to the ESC panel, with the edit still open.
                ChangeButton3();
            }

        }

        //运算操作--》正常情况，功能为切换界面
        private void button10_Click(object sender, RoutedEventArgs e)
        {
            if (myflag == 0)
            {
                // Open the Square panel (mode 1) of marker and memory buttons.
                ChangeButton1();
            }
            else if (myflag == 1)
            {
                if (textBlock2.Text.Length > 0)
                {
                    string s = textBlock2.Text;

                    // ³ toggle: append ³, replacing any other marker, or remove it; "2" becomes
                    // "2³", which evaluates to 8.
                    if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
                    {
                        this.textBlock2.Text = s.Remove(0, 1) + "³";
                    }
                    else
                    {
                        if (s.IndexOf("³√") >= 0)
                        {
                            this.textBlock2.Text = s.Remove(0, 2) + "³";
                        }
                        else
                        {
                            if (s.IndexOf("1/") >= 0)
                            {
                                this.textBlock2.Text = s.Remove(0, 2) + "³";
                            }

                            else
                            {
                                if (s.IndexOf("π") >= 0)
                                {
                                    this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "³";
                                }
                                else
                                {
                                    if (s.IndexOf("²") >= 0)
                                    {
                                        this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "³";
                                    }
                                    else
                                    {
                                        if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                        {
                                            // An existing ³ suffix is removed; the test excludes
                                            // the ³√ prefix.
                                            this.textBlock2.Text = s.Remove(s.Length - 1, 1);
                                        }
                                        else
                                        {
                                            if (s.IndexOf("%") >= 0)
                                            {
                                                this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "³";
                                            }
                                            else
                                            {
                                                this.textBlock2.Text = textBlock2.Text + "³";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    ChangeButton();

                }
            }
            else if (myflag == 3)
            {
                // From the ESC panel, open the same marker panel as mode 4 so its buttons return
                // to the ESC panel.
                ChangeButton1();
                // This must come after ChangeButton1, which sets myflag to 1.
                myflag = 4;//下一个界面为Cube
            }

            else if (myflag == 4)
            {
                // Same ³ toggle for the panel opened during an edit; it returns to the ESC panel.
                if (textBlock2.Text.Length > 0)
                {
                    string s = textBlock2.Text;


                    if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
                    {
                        this.textBlock2.Text = s.Remove(0, 1) + "³";
                    }
                    else
                    {
                        if (s.IndexOf("³√") >= 0)
                        {
                            this.textBlock2.Text = s.Remove(0, 2) + "³";
                        }
                        else
                        {
                            if (s.IndexOf("1/") >= 0)
                            {
                                this.textBlock2.Text = s.Remove(0, 2) + "³";
                            }

                            else
                            {
                                if (s.IndexOf("π") >= 0)
                                {
                                    this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "³";
                                }
                                else
                                {
                                    if (s.IndexOf("²") >= 0)
                                    {
                                        this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "³";
                                    }
                                    else
                                    {
                                        if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                        {
                                            this.textBlock2.Text = s.Remove(s.Length - 1, 1);
                                        }
                                        else
                                        {
                                            if (s.IndexOf("%") >= 0)
                                            {
                                                this.textBlock2.Text = s.Remove(s.Length - 1, 1) + "³";
                                            }
                                            else
                                            {
                                                this.textBlock2.Text = textBlock2.Text + "³";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Back to the ESC panel with the edit still open.
                    ChangeButton3();

                }
            }
        }

        #endregion

        #region 改变各界面的button
        //Tape
        private void ChangeButton()//普通界面
        {
            // Tape panel (mode 0). Each button's ImageBrush is detached, given a new image source
            // and attached again, and the other panel methods use the same steps.
            myflag = 0;
            button1.Background = null;
            button1Image.ImageSource = new BitmapImage(new Uri("pic/tape_del.png", UriKind.Relative));
            button1.Background = button1Image;
            button2.Background = null;
            button2Image.ImageSource = new BitmapImage(new Uri("pic/backspace.png", UriKind.Relative));
            button2.Background = button2Image;
            button3.Background = null;
            button3Image.ImageSource = new BitmapImage(new Uri("pic/clear_all.png", UriKind.Relative));
            button3.Background = button3Image;
            button4.Background = null;
            button4Image.ImageSource = new BitmapImage(new Uri("pic/Clear.png", UriKind.Relative));
            button4.Background = button4Image;
            button5.Background = null;
            button5Image.ImageSource = new BitmapImage(new Uri("pic/percent.png", UriKind.Relative));
            button5.Background = button5Image;
            button6.Background = null;
            button6Image.ImageSource = new BitmapImage(new Uri("pic/toggle-.png", UriKind.Relative));
            button6.Background = button6Image;
            button7.Background = null;
            button7Image.ImageSource = new BitmapImage(new Uri("pic/flag.png", UriKind.Relative));
            button7.Background = button7Image;
            button8.Background = null;
            button8Image.ImageSource = new BitmapImage(new Uri("pic/calc_flags.png", UriKind.Relative));
            button8.Background = button8Image;
            button9.Background = null;
            button9Image.ImageSource = new BitmapImage(new Uri("pic/help.png", UriKind.Relative));
            button9.Background = button9Image;
            button10.Background = null;
            button10Image.ImageSource = new BitmapImage(new Uri("pic/nextpage.png", UriKind.Relative));
            button10.Background = button10Image;
            // Clearing the equals background removes the OK image that ChangeButton3 sets.
            btn_deng.Background = null;
        }
        //Square/Sqrt
        private void ChangeButton1()//显示 Square 界面的按钮
        {
            // Square panel. When it is opened from an edit, the caller sets myflag to 4
            // afterwards. button9 becomes a back button and button10 the cube button.
            myflag = 1;
            button1.Background = null;
            button1Image.ImageSource = new BitmapImage(new Uri("pic/M_save.png", UriKind.Relative));
            button1.Background = button1Image;
            button2.Background = null;
            button2Image.ImageSource = new BitmapImage(new Uri("pic/square_root.png", UriKind.Relative));
            button2.Background = button2Image;
            button3.Background = null;
            button3Image.ImageSource = new BitmapImage(new Uri("pic/M_read.png", UriKind.Relative));
            button3.Background = button3Image;
            button4.Background = null;
            button4Image.ImageSource = new BitmapImage(new Uri("pic/cube_root.png", UriKind.Relative));
            button4.Background = button4Image;
            button5.Background = null;
            button5Image.ImageSource = new BitmapImage(new Uri("pic/M_del.png", UriKind.Relative));
            button5.Background = button5Image;
            button6.Background = null;
            button6Image.ImageSource = new BitmapImage(new Uri("pic/fraction.png", UriKind.Relative));
            button6.Background = button6Image;
            button7.Background = null;
            button7Image.ImageSource = new BitmapImage(new Uri("pic/pi.png", UriKind.Relative));
            button7.Background = button7Image;
            button8.Background = null;
            button8Image.ImageSource = new BitmapImage(new Uri("pic/square.png", UriKind.Relative));
            button8.Background = button8Image;
            button9.Background = null;
            button9Image.ImageSource = new BitmapImage(new Uri("pic/previous.png", UriKind.Relative));
            button9.Background = button9Image;
            button10.Background = null;
            button10Image.ImageSource = new BitmapImage(new Uri("pic/cube.png", UriKind.Relative));
            button10.Background = button10Image;
        }
        //Edit
        private void ChangeButton2()//显示 Edit 界面的按钮
        {
            // Edit panel (mode 2). Only button2 to button4 get images (edit, insert, total).
            // button1 keeps its tape delete image and in this mode deletes the tapped row. Buttons
            // 5 to 10 are blanked and have no mode 2 action.
            myflag = 2;
            button2.Background = null;
            button2Image.ImageSource = new BitmapImage(new Uri("pic/edit.png", UriKind.Relative));
            button2.Background = button2Image;
            button3.Background = null;
            button3Image.ImageSource = new BitmapImage(new Uri("pic/insert.png", UriKind.Relative));
            button3.Background = button3Image;
            button4.Background = null;
            button4Image.ImageSource = new BitmapImage(new Uri("pic/total.png", UriKind.Relative));
            button4.Background = button4Image;
            button5.Background = null;
            button6.Background = null;
            button7.Background = null;
            button8.Background = null;
            button9.Background = null;
            button10.Background = null;
        }
        //ESC
        private void ChangeButton3()//显示 ESC 界面的按钮（修改操作的时候）
        {
            // ESC panel (mode 3) while an edit or insert is open. button1 is ESC, button2
            // backspace, button4 clear, button5 percent, button6 sign and button10 opens the
            // marker panel, while equals shows OK. Buttons 3, 7, 8 and 9 are blanked and have no
            // mode 3 action.
            myflag = 3;
            button1.Background = null;
            button1Image.ImageSource = new BitmapImage(new Uri("pic/escape.png", UriKind.Relative));
            button1.Background = button1Image;
            button2.Background = null;
            button2Image.ImageSource = new BitmapImage(new Uri("pic/backspace_green.png", UriKind.Relative));
            button2.Background = button2Image;
            button3.Background = null;
            button4.Background = null;
            button4Image.ImageSource = new BitmapImage(new Uri("pic/Clear_green.png", UriKind.Relative));
            button4.Background = button4Image;
            button5.Background = null;
            button5Image.ImageSource = new BitmapImage(new Uri("pic/percent.png", UriKind.Relative));
            button5.Background = button5Image;
            button6.Background = null;
            button6Image.ImageSource = new BitmapImage(new Uri("pic/toggle-.png", UriKind.Relative));
            button6.Background = button6Image;
            button7.Background = null;
            button8.Background = null;
            button9.Background = null;
            button10.Background = null;
            button10Image.ImageSource = new BitmapImage(new Uri("pic/nextpage.png", UriKind.Relative));
            button10.Background = button10Image;
            btn_deng.Background = null;
            btn_dengImage.ImageSource = new BitmapImage(new Uri("pic/ok.png", UriKind.Relative));
            btn_deng.Background = btn_dengImage;
        } 
        #endregion

        #region 运算功能（辅助）

        //用于通用运算时两个数值的判断
        private string TextBlock2Count(string s)
        {
            // Evaluates an operand's marker to a plain number string. The precedence matches the
            // operator handlers and Zhuanghuan: % first, then √, ³√, 1/, π, ² and ³.
            string s2;
            if (s.IndexOf("%") >= 0)
            {
                // "50%" gives 0.5.
                s2 = Convert.ToString(double.Parse(s.Remove(s.Length - 1, 1)) / 100);
            }
            else
            {
                if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
                {
                    // "√16" gives 4.
                    s2 = Convert.ToString(Math.Sqrt(double.Parse(s.Remove(0, 1))));
                }
                else
                {
                    if (s.IndexOf("³√") >= 0)
                    {
                        // "³√8" gives 2; the exponent 1.0 / 3 stays floating point.
                        s2 = Convert.ToString(Math.Pow(double.Parse(s.Remove(0, 2)), 1.0 / 3));
                    }
                    else
                    {
                        if (s.IndexOf("1/") >= 0)
                        {
                            // "1/4" gives 0.25.
                            s2 = Convert.ToString(1.0 / double.Parse(s.Remove(0, 2)));
                        }
                        else
                        {
                            if (s.IndexOf("π") >= 0)
                            {
                                // "2π" gives 6.2831852.
                                s2 = Convert.ToString(double.Parse(s.Remove(s.Length - 1, 1)) * 3.1415926);
                            }
                            else
                            {
                                if (s.IndexOf("²") >= 0)
                                {
                                    // "3²" gives 9.
                                    s2 = Convert.ToString(double.Parse(s.Remove(s.Length - 1, 1)) * double.Parse(s.Remove(s.Length - 1, 1)));
                                }
                                else
                                {
                                    if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                    {
                                        // "2³" gives 8.
                                        s2 = Convert.ToString(double.Parse(s.Remove(s.Length - 1, 1)) * double.Parse(s.Remove(s.Length - 1, 1)) * double.Parse(s.Remove(s.Length - 1, 1)));
                                    }
                                    else
                                    {
                                        // With no marker the text is returned unchanged, so
                                        // callers parse the typed digits, including a sign left by
                                        // the sign toggle.
                                        s2 = s;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return s2;
        }

        //输入数字或小数点前，删除之前的Square标记形式√  ³√   1/  π  ²   ³  %
        private void ChangeTextBlock2()//删除之前的√  ³√   1/  π  ²   ³  %
        {
            // Strips whichever single marker the operand carries, testing in the same order as the
            // evaluators, so the next digit extends the bare number: "3²" becomes "3", and a
            // following 1 gives "31". Text with no marker is left unchanged.
            string s = textBlock2.Text;
            if (s.IndexOf("√") >= 0 && (s.IndexOf("³√") < 0))
            {
                // A √ prefix is one character.
                this.textBlock2.Text = s.Remove(0, 1);
            }
            else
            {
                if (s.IndexOf("³√") >= 0)
                {
                    // A ³√ prefix is two characters.
                    this.textBlock2.Text = s.Remove(0, 2);
                }
                else
                {
                    if (s.IndexOf("1/") >= 0)
                    {
                        // A "1/" prefix is two characters.
                        this.textBlock2.Text = s.Remove(0, 2);
                    }
                    else
                    {
                        if (s.IndexOf("π") >= 0)
                        {
                            // π, ², ³ and % are one-character suffixes, so the last character is
                            // dropped.
                            this.textBlock2.Text = s.Remove(s.Length - 1, 1);
                        }
                        else
                        {
                            if (s.IndexOf("²") >= 0)
                            {
                                this.textBlock2.Text = s.Remove(s.Length - 1, 1);
                            }
                            else
                            {
                                if (s.IndexOf("³") >= 0 && s.IndexOf("³√") < 0)
                                {
                                    this.textBlock2.Text = s.Remove(s.Length - 1, 1);
                                }
                                else
                                {
                                    if (s.IndexOf("%") >= 0)
                                    {
                                        this.textBlock2.Text = s.Remove(s.Length - 1, 1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region 修改操作（Edit功能）


        //选中某行时的操作 （涉及到修改）
        private void listBox1_SelectionChanged(object sender, RoutedEventArgs e)
        {
            #region 界面元素
            // Tapping a tape row arrives here. The same handler serves red-flag tagging and
            // opening edit mode.
            ListBox box = (ListBox)sender;
            //选中的某个项
            Item item = (Item)box.SelectedItem;

            //当没有选中的时候
            if (box.SelectedIndex == -1)
                return;
            //获取选中行的索引
            int index = box.SelectedIndex;
            // Remember the row for the Edit buttons and equals; listBox1 and item_list share
            // indexes, so this index is used for both.
            myIndex = index;
            string pic = item.myPath;
            string operator1 = item.myOperator;
            string number1 = item.myNumber;

            #endregion

            // In red-flag mode the tap only toggles the row's flag.
            if (showFlag_Red)//设置会记界面行时标记，红色
            {
                // Flag the row by replacing both its list box entry and its item_list entry with a
                // new Item that carries the red flag path button8 looks for.
                if (pic != "../pic/flag_red.png")
                {
                    this.listBox1.Items.RemoveAt(index);

                    Item item2 = new Item();
                    item2.myPath = "../pic/flag_red.png";
                    item2.myOperator = operator1;
                    item2.myNumber = number1;
                    this.listBox1.Items.Insert(index, item2);
                    item_list[index] = item2;
                    flag3 = 1;

                }
                else
                {
                    // The row is already flagged, so it is replaced with an unflagged copy in both
                    // places.
                    this.listBox1.Items.RemoveAt(index);

                    Item item2 = new Item();
                    item2.myOperator = operator1;
                    item2.myNumber = number1;
                    this.listBox1.Items.Insert(index, item2);
                    item_list[index] = item2;
                    flag3 = 0;

                }
            }
            else//执行修改界面操
            {
                // myFlag set means the tapped row already carries the edit mark, so tapping it
                // again cancels edit mode below.
                if (item.myFlag == null)
                {
                    //执行到这里是第一次选中此操作,为这行创建一个标记，将之前的操作均删除标记
                    this.listBox1.Items.Clear();//删除会记页面
                    // Rebuild the list box from item_list without edit marks so that only the
                    // tapped row gets one. The list box then holds copies, and item_list keeps the
                    // original objects.
                    for (int i = 0; i < item_list.Count; i++)//还原会记
                    {
                        string path = item_list[i].myPath;
                        string operator2 = item_list[i].myOperator;
                        string number2 = item_list[i].myNumber;

                        Item item2 = new Item();
                        item2.myFlag = null;
                        item2.myPath = path;
                        item2.myOperator = operator2;
                        item2.myNumber = number2;
                        this.listBox1.Items.Add(item2);
                    }
                    // Swap the tapped row's copy for a marked one at the same index.
                    this.listBox1.Items.RemoveAt(index);//删除选中操作

                    Item item3 = new Item();
                    item3.myFlag = "../pic/mark.png";//为选中的操作添加标记
                    item3.myPath = pic;
                    item3.myOperator = operator1;
                    item3.myNumber = number1;
                    this.listBox1.Items.Insert(index, item3);

                    // Edit panel (mode 2): button1 deletes, button2 edits, button3 inserts and
                    // button4 totals the tapped row.
                    ChangeButton2();
                    LayoutRoot.Background = null;
                    bgImage.ImageSource = new BitmapImage(new Uri("pic/bg.png", UriKind.Relative));
                    LayoutRoot.Background = bgImage;

                }
                else
                {
                    //再次选中该行
                    this.listBox1.Items.RemoveAt(index);

                    // Second tap on the marked row: replace it with an unmarked copy and go back
                    // to the tape buttons.
                    Item item3 = new Item();
                    item3.myFlag = null;
                    item3.myOperator = operator1;
                    item3.myNumber = number1;
                    this.listBox1.Items.Insert(index, item3);

                    ChangeButton();
                    LayoutRoot.Background = null;
                    bgImage.ImageSource = new BitmapImage(new Uri("pic/bg.png", UriKind.Relative));
                    LayoutRoot.Background = bgImage;
                }
            }

            // Clear the selection so that tapping the same row again raises this event. The reset
            // itself raises the event with index -1, which the early return ignores.
            box.SelectedIndex = -1;
        }

        //用于修改后的会计计算功能
        public void calculate()
        {
            // Rebuilds results_list and every = row from item_list alone. A null or empty operator
            // starts a new running number, + - x ÷ fold into it, and = rows are overwritten with
            // the current number. Rows "10", "+5", "x2", "=" give 10, 15 and 30, and the = row
            // becomes 30.
            results_list.Clear();

            double num = 0;

            for (int i = 0; i < item_list.Count; i++)
            {
                // Zhuanghuan evaluates any marker in the stored text before it is parsed.
                string number = Zhuanghuan(i);

                // A starting number resets the running value, so separate calculations on the tape
                // do not add up.
                if (string.IsNullOrEmpty(item_list[i].myOperator))
                {
                    num = double.Parse(number);
                    results_list.Add(num);
                }
                else if (item_list[i].myOperator == "+")
                {
                    num += double.Parse(number);
                    results_list.Add(num);

                }
                else if (item_list[i].myOperator == "-")
                {
                    num -= double.Parse(number);
                    results_list.Add(num);
                }
                else if (item_list[i].myOperator == "x")
                {
                    num *= double.Parse(number);
                    results_list.Add(num);
                }
                else if (item_list[i].myOperator == "÷")
                {
                    num /= double.Parse(number);
                    results_list.Add(num);
                }
                else if (item_list[i].myOperator == "=")
                {
                    // Update the model, then swap the list box row for a fresh Item with the new
                    // total; the red flag path is carried over.
                    item_list[i].myNumber = Convert.ToString(num);//更新item_list里的值

                    this.listBox1.Items.RemoveAt(i);

                    Item item5 = new Item();
                    item5.myPath = item_list[i].myPath;//保留红色标记
                    item5.myOperator = "=";
                    item5.myNumber = Convert.ToString(num);

                    this.listBox1.Items.Insert(i, item5);
                }
            }

            // textBlock1 ends with the last running number, which is 0 when the tape holds no
            // numeric row.
            totalImage.Source = new BitmapImage(new Uri("pic/equals.png", UriKind.Relative));
            textBlock1.Text = Convert.ToString(num);//最后的显示结果
        }

        //用于插入后的会计计算功能
        public void calculate2()
        {
            // Folds rows 0 to myIndex the way calculate does, except that an = row here also
            // resets the running number to its stored total. results_list is left unchanged.
            double num = 0;

            for (int i = 0; i < myIndex + 1; i++)
            {
                string number = Zhuanghuan(i);

                if (string.IsNullOrEmpty(item_list[i].myOperator) || item_list[i].myOperator == "=")
                {
                    num = double.Parse(number);
                }
                else if (item_list[i].myOperator == "+")
                {
                    num += double.Parse(number);

                }
                else if (item_list[i].myOperator == "-")
                {
                    num -= double.Parse(number);
                }
                else if (item_list[i].myOperator == "x")
                {
                    num *= double.Parse(number);
                }
                else if (item_list[i].myOperator == "÷")
                {
                    num /= double.Parse(number);
                }
                // At the tapped row, insert the subtotal = row right after it in both lists. The
                // loop bound is myIndex + 1 and myIndex does not change, so the inserted row is
                // not visited.
                if (i == myIndex)
                {
                    Item item5 = new Item();
                    item5.myOperator = "=";
                    item5.myNumber = Convert.ToString(num);

                    this.listBox1.Items.Insert(myIndex + 1, item5);

                    item_list.Insert(myIndex + 1, item5);
                }

            }

            totalImage.Source = new BitmapImage(new Uri("pic/equals.png", UriKind.Relative));
            // Show the subtotal as the displayed result.
            textBlock1.Text = Convert.ToString(num);//最后的显示结果
        }

        //将item的myNumber中蕴含带有%，√，π，²，³转换为单纯的数字并返回
        public string Zhuanghuan(int k)
        {
            // A C row has no number, so null becomes "" and the IndexOf tests below can run. ""
            // and a separator's dashes come back unchanged, and the callers only parse the numbers
            // of rows whose operator they fold or start from.
            string number = item_list[k].myNumber ?? "";//C没有数值

            string number1;
            // Same marker evaluation as TextBlock2Count, applied to a stored row; a row holding
            // "50%" yields "0.5".
            if (number.IndexOf("%") >= 0)
            {
                number1 = Convert.ToString(double.Parse(number.Remove(number.Length - 1, 1)) / 100);
            }
            else
            {
                if (number.IndexOf("√") >= 0 && (number.IndexOf("³√") < 0))
                {
                    // "√16" yields "4".
                    number1 = Convert.ToString(Math.Sqrt(double.Parse(number.Remove(0, 1))));
                }
                else
                {
                    if (number.IndexOf("³√") >= 0)
                    {
                        // "³√8" yields "2".
                        number1 = Convert.ToString(Math.Pow(double.Parse(number.Remove(0, 2)), 1.0 / 3));
                    }
                    else
                    {
                        if (number.IndexOf("1/") >= 0)
                        {
                            // "1/4" yields "0.25".
                            number1 = Convert.ToString(1.0 / double.Parse(number.Remove(0, 2)));
                        }
                        else
                        {
                            if (number.IndexOf("π") >= 0)
                            {
                                // "2π" yields "6.2831852".
                                number1 = Convert.ToString(double.Parse(number.Remove(number.Length - 1, 1)) * 3.1415926);
                            }
                            else
                            {
                                if (number.IndexOf("²") >= 0)
                                {
                                    // "3²" yields "9".
                                    number1 = Convert.ToString(double.Parse(number.Remove(number.Length - 1, 1)) * double.Parse(number.Remove(number.Length - 1, 1)));
                                }
                                else
                                {
                                    if (number.IndexOf("³") >= 0 && number.IndexOf("³√") < 0)
                                    {
                                        // "2³" yields "8".
                                        number1 = Convert.ToString(double.Parse(number.Remove(number.Length - 1, 1)) * double.Parse(number.Remove(number.Length - 1, 1)) * double.Parse(number.Remove(number.Length - 1, 1)));
                                    }
                                    else
                                    {
                                        // Plain numbers, "" and separator dashes pass through
                                        // unchanged.
                                        number1 = number;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return number1;
        }

        #endregion


    }

}
