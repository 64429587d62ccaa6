/*
 * Rich text box whose height cap and content follow two dependency properties. Toggling IsExpanded
 * switches MaxHeight between 70 and 500, and setting Paragraph replaces every block with the new
 * paragraph.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Core.Infrastructure.Extensions
{
    public class RichTextBoxExtender : RichTextBox
    {
        private const int NormalMaxHeight = 70;
        private const int ExpandedMaxHeight = 500;

        public bool IsExpanded
        {
            get { return (bool) GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public Paragraph Paragraph
        {
            get { return (Paragraph) GetValue(ParagraphProperty); }
            set { SetValue(ParagraphProperty, value); }
        }

        public static DependencyProperty ParagraphProperty =
            DependencyProperty.Register("Paragraph", typeof (Paragraph), typeof (RichTextBoxExtender),
                                        new PropertyMetadata(OnAddParagraph));

        public static DependencyProperty IsExpandedProperty =
            DependencyProperty.Register("IsExpanded", typeof (bool), typeof (RichTextBoxExtender),
                                        new PropertyMetadata(OnExpandChange));

        private static void OnExpandChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var expander = d as RichTextBoxExtender;
            bool isExpanded = (bool) e.NewValue;
            bool wasExpanded = (bool) e.OldValue;

            // Only a real change reaches the assignment. Until IsExpanded first changes from its
            // false default, MaxHeight keeps whatever value it already had.
            if (isExpanded == wasExpanded || expander == null) return;

            // For example, setting true gives a MaxHeight of 500, and setting false again gives
            // 70.
            expander.MaxHeight = isExpanded ? ExpandedMaxHeight : NormalMaxHeight;
        }

        private static void OnAddParagraph(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var expander = d as RichTextBoxExtender;
            // A null paragraph leaves the current blocks in place rather than clearing them.
            if (expander == null || e.NewValue == null) return;
            // Clearing first means the box holds exactly one paragraph after each set.
            expander.Blocks.Clear();
            
            var paragraph = (Paragraph) e.NewValue;
            expander.Blocks.Add(paragraph); 
        }
    }
}
