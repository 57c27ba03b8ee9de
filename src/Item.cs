using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Pro_Calculator
{
    public class Item
    {
        public String myFlag { get; set; }
        public String myPath { get; set; }
        public String myOperator { get; set; }
        public String myNumber { get; set; }
    }
}
