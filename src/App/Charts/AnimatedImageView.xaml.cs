/*
 * Code-behind for a user control that loads its XAML layout and adds one bindable boolean
 * dependency property.
 */
using System.Windows;
using System.Windows.Controls;

namespace App.Charts
{
    /// <summary>
    /// Interaction logic for AnimatedImageView.xaml
    /// </summary>
    public sealed partial class AnimatedImageView : UserControl
    {
        /// <summary>
        /// Registered with a default of false, so the property reads false until XAML, a binding or
        /// a style sets it.
        /// </summary>
        public static readonly DependencyProperty IsAnimatedProperty = DependencyProperty.Register(
                "IsAnimated", typeof(bool), typeof(AnimatedImageView), new PropertyMetadata(false));

        public bool IsAnimated
        {
            get { return (bool)GetValue(IsAnimatedProperty); }
            set { SetValue(IsAnimatedProperty, value); }
        }
        public AnimatedImageView()
        {
            InitializeComponent();
        }
    }
}
