/*
 * Builds a stack of toggle buttons, one for each tag of each provider in order, for picking a
 * single tag. Clicking a tag button, or the none handler, stores the choice in selectedTag and
 * closes the owner dialog with a true result. SetOwner must be called before the user clicks, or
 * the choice is stored but no dialog closes. The none button starts checked only when the initial
 * selection is null.
 */
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;

using MelviRix.Data.Core;
using CustomWindow;

namespace MelviRix.Monitor
{
    /// <summary>
    /// Interaction logic for TagSelectPanel.xaml
    /// </summary>
    public partial class TagSelectPanel : UserControl
    {
        //----------------------------
        //ct
        public TagSelectPanel(List<IDataProvider> providers, TagInfo selectedTag, LabelMode mode)
        {
            InitializeComponent();

            this.selectedTag = selectedTag;
            btnNone.IsChecked = (selectedTag == null);
            for (int i = 0; i < providers.Count; i++)
            {
                for (int j = 0; j < providers[i].TagNum; j++)
                {
                    // Reads Tags[j] for j below TagNum, so TagNum must not exceed the size of
                    // Tags.
                    TagInfo t = providers[i].Tags[j];

                    TextBlock tbContent = new TextBlock();
                    tbContent.Text = TagInfoUtility.GetTagDisplayTitle(t, mode);

                    ToggleButton btn = new ToggleButton();
                    btn.Content = tbContent;
                    btn.Margin = new Thickness(1);
                    btn.Width = 250;
                    btn.Height = 22;
                    // The tag is kept in CommandParameter so OnBtnTagClicked can read it back from
                    // the sender.
                    btn.CommandParameter = t;
                    // Compares by reference, so only the same TagInfo instance starts checked.
                    if (t == selectedTag)
                    {
                        btn.IsChecked = true;
                    }
                    btn.Click += new RoutedEventHandler(OnBtnTagClicked);
                    buttonPanel.Children.Add(btn);
                }
            }
        }

        //---------------------------
        //owner
        CustomDialog owner;
        public void SetOwner(CustomDialog owner)
        {
            this.owner = owner;
        }

        //------------------------
        //value
        public TagInfo selectedTag;

        //-------------------------
        //event
        void OnBtnNoneClicked(object sender, RoutedEventArgs e)
        {
            selectedTag = null;

            CloseDialog();
        }

        void OnBtnTagClicked(object sender, RoutedEventArgs e)
        {
            ToggleButton btn = (ToggleButton)sender;
            selectedTag = (TagInfo)btn.CommandParameter;

            CloseDialog();
        }

        void CloseDialog()
        {
            if (owner != null)
            {
                // The result is true for "none" as well, so the caller reads a null selectedTag as
                // an explicit "none" and not as a cancel.
                owner.DialogResult = true;
                owner.Close();
            }
        }
    }
}
