using System.Windows;
using System.Windows.Controls;

namespace App.Charts
{
    public sealed class GraphTabView : UserControl, System.Windows.Markup.IComponentConnector
    {
        public GraphTabView()
        {
            InitializeComponent();
        }

        private bool contentLoaded;

        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (!contentLoaded)
            {
                contentLoaded = true;
                var resourceLocator = new System.Uri(StringTable.baa(1344279057), System.UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            contentLoaded = true;
        }
    }
}
