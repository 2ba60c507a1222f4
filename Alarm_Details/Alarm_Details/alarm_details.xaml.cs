using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CsvHelper;
using CsvHelper.Configuration;
using Common;


namespace Alarm_Details
{
}
