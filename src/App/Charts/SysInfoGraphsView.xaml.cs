/*
 * Code-behind for a XAML UserControl that adds one bindable object property, HeaderContent, stored
 * in a registered dependency property.
 */
using System.Windows;
using System.Windows.Controls;

namespace App.Charts
{
    public sealed partial class HeaderedContentView : UserControl
    {
        public HeaderedContentView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered with no metadata, so the default value is null.
        /// </summary>
        public static readonly DependencyProperty HeaderContentProperty = DependencyProperty.Register(StringTable.baa(1344280506), typeof(object), typeof(HeaderedContentView), null);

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
    }
}
