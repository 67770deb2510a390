using System.Windows;

namespace CalvoNex
{
  public partial class App : Application
  {
  }
}
