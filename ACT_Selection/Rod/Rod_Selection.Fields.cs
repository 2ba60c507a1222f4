/*
 * Holds static state for the Rod_Selection control: a starting type of "Rod", saved strings for
 * four text boxes and one combo box, and a text-color flag. Being static, all instances share
 * these values.
 */
using System.Windows.Controls;
using Common;
using OxyPlot.Wpf;
using System.Windows;
using System.Windows.Markup;
using WpfControl = System.Windows.Controls;
using Path = System.IO.Path;


namespace ACT_Selection.Rod
{
   /// <summary>
   /// Rod_Selection.xaml の相互作用ロジック
   /// </summary>
   public partial class Rod_Selection : UserControl
   {
      //可搬質量選定初期起動種類
      private static string initialTiype = "Rod";

      //入力欄文字格納 
      private static string pre_stroke_textBox = "";
      private static string pre_motionstroke_textBox = "";
      private static string pre_tacttime_textBox = "";
      private static string pre_payload_textBox = "";
      /// <summary>
      /// Unlike the text-box fields above, this holds the combo box entry. It also starts as an
      /// empty string.
      /// </summary>
      private static string pre_option_comboBox = "";

      //入力欄文字色変更フラグ
      private static bool Flag_textcolor = false;

   }
}
