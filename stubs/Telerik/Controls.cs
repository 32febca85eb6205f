// Stand-in for the Telerik WPF controls (Telerik.Windows.Controls) and the WPF ReportViewer
// (Telerik.ReportViewer.Wpf), not served by our NuGet: plain stand-ins on the WPF controls they
// resemble (no rendering of their own; the viewer shows no report).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Reporting;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.ReportViewer.Wpf")]

namespace Telerik.Windows.Controls
{
    public class RadButton : Button { }

    public class RadTreeView : TreeView { }

    /// <summary>A text box whose Value follows its Text (and the other way round), two-way by default.</summary>
    public class RadMaskedTextInput : System.Windows.Controls.TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(string), typeof(RadMaskedTextInput),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RadMaskedTextInput input = (RadMaskedTextInput)d;
            string text = (string)e.NewValue ?? string.Empty;
            if (input.Text != text) input.Text = text;
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (Value != Text) SetCurrentValue(ValueProperty, Text);
        }
    }
}

namespace Telerik.ReportViewer.Wpf
{
    public class ReportViewer : Control
    {
        public static readonly DependencyProperty ReportSourceProperty = DependencyProperty.Register(
            nameof(ReportSource), typeof(ReportSource), typeof(ReportViewer));

        public ReportSource ReportSource
        {
            get { return (ReportSource)GetValue(ReportSourceProperty); }
            set { SetValue(ReportSourceProperty, value); }
        }
    }
}
