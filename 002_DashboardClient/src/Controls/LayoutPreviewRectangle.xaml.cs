/*
 * A user control that shows a string: its Text dependency property is copied into the named
 * TextBlock by a static change callback. InitializeComponent, run from the constructor, loads the
 * XAML and resolves the named elements that the callback writes to.
 */
namespace DashboardClient.Controls {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    
    
    public partial class LayoutPreviewRectangle : UserControl {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.TextBlock _textBlock;
        
        private bool _contentLoaded;

        public static readonly DependencyProperty TextProperty = 
        DependencyProperty.Register("Text", typeof(string), typeof(LayoutPreviewRectangle),
                                    new PropertyMetadata(TextChanged)); 
  
        public string Text { 
        get {return (string)(GetValue(TextProperty)); }
        set {SetValue(TextProperty, value); }
        }

        private static void TextChanged(Object sender, DependencyPropertyChangedEventArgs args)
        {
            // The callback is static and shared by all instances, so the instance is recovered
            // from the sender; a sender of any other type is ignored.
            LayoutPreviewRectangle page = sender as LayoutPreviewRectangle;
            if (page == null)
            {
                return;
            }
            // Convert.ToString turns a null new value into an empty string, so clearing Text
            // blanks the TextBlock.
            page._textBlock.Text = Convert.ToString(args.NewValue);
        }

        public LayoutPreviewRectangle() {
            this.InitializeComponent();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/DashboardClient;component/Controls/LayoutPreviewRectangle.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this._textBlock = ((System.Windows.Controls.TextBlock)(this.FindName("_textBlock")));
        }
    }
}
