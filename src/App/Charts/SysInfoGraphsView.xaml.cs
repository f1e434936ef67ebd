using System.Windows;
using System.Windows.Controls;

namespace App.Charts
{
    public sealed class HeaderedContentView : UserControl, System.Windows.Markup.IComponentConnector
    {
        public HeaderedContentView()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty HeaderContentProperty = DependencyProperty.Register(StringTable.baa(1344280506), typeof(object), typeof(HeaderedContentView), null);

        private bool contentLoaded;

        public object HeaderContent
        {
            get
            {
                return GetValue(HeaderContentProperty);
            }
            set
            {
                SetValue(HeaderContentProperty, value);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!contentLoaded)
            {
                contentLoaded = true;
                var resourceLocator = new System.Uri(StringTable.baa(1344280462), System.UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            contentLoaded = true;
        }
    }
}
