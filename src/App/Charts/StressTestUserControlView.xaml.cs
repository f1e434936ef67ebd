using System.Windows;
using System.Windows.Controls;

namespace App.Charts
{
    public sealed class MonitorTabView : UserControl, System.Windows.Markup.IComponentConnector
    {
        public MonitorTabView()
        {
            InitializeComponent();
        }

        private bool contentLoaded;

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!contentLoaded)
            {
                contentLoaded = true;
                var resourceLocator = new System.Uri(StringTable.baa(1344276982), System.UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            contentLoaded = true;
        }
    }
}
