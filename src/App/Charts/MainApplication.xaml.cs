/*
 * Application class whose constructor adds nothing to base construction.
 */
using System.Windows;

namespace App.Charts
{
    public sealed partial class MainApplication : Application
    {
        public MainApplication()
        {
        }
    }
}
