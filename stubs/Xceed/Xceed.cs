// Stand-in for the Xceed WPF Toolkit (not served as a package here): the two controls the program
// uses, ColorPicker and Primitives.Selector, reduced to what it needs from them, under the
// toolkit's names and XAML namespace.
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit.Primitives")]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// Drop-down of the named colours; SelectedColor follows the choice and can be set.
    /// </summary>
    public class ColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color?), typeof(ColorPicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((ColorPicker)d).SelectedValue = e.NewValue));

        public ColorPicker()
        {
            SelectedValuePath = "Color";
            ItemsSource = typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Select(p => new SolidColorBrush((Color)p.GetValue(null))).ToList();
            ItemTemplate = (DataTemplate)XamlReader.Parse(
                "<DataTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'>" +
                "<Rectangle Width='40' Height='14' Fill='{Binding}' Stroke='Gray' /></DataTemplate>");
            SelectionChanged += (s, e) => SelectedColor = (Color?)SelectedValue;
        }

        public Color? SelectedColor
        {
            get => (Color?)GetValue(SelectedColorProperty);
            set => SetValue(SelectedColorProperty, value);
        }
    }
}

namespace Xceed.Wpf.Toolkit.Primitives
{
    /// <summary>
    /// List whose items are selected and deselected by clicking, several at a time;
    /// SelectedItems holds them.
    /// </summary>
    public class Selector : ListBox
    {
        public Selector()
        {
            SelectionMode = SelectionMode.Multiple;
        }
    }
}
