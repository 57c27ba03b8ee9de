/*
 * Plain data holder of four string properties, each publicly read and set, with no validation or
 * logic.
 */
using System;
using System.Windows;
using System.Windows.Controls;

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
