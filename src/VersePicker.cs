/*
 * Lets the user type or pick a book, chapter and verse in three text boxes, each paired with a
 * hint label and a combo box. Each handler serves all three and tells them apart only by the
 * sender's Name, so a control whose Name matches no case is ignored. Hints hide while a box has
 * focus or holds text, and arrow keys and Return move focus between the boxes. A combo selection
 * fills its box and the matching property, then moves on. Leaving a non-empty chapter box runs
 * OpenCommand on the BibleVM in DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using ViewModels;

namespace TheBible
{
    /// <summary>
    /// Interaction logic for VersePicker.xaml
    /// </summary>
    public partial class VersePicker : UserControl
    {
        public VersePicker()
        {
            InitializeComponent();
        }

        #region dp_Verse
        /// <summary>
        /// Written only by a verse combo selection. With plain PropertyMetadata it does not bind
        /// two-way by default, unlike the properties of VerseLocator.
        /// </summary>
        public string Verse
        {
            get { return (string)GetValue(VerseProperty); }
            set { SetValue(VerseProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Verse.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty VerseProperty =
            DependencyProperty.Register("Verse", typeof(string), typeof(VersePicker), new PropertyMetadata(""));
        #endregion

        #region dp_Chapter
        /// <summary>
        /// Written only by a chapter combo selection; one-way by default like Verse.
        /// </summary>
        public string Chapter
        {
            get { return (string)GetValue(ChapterProperty); }
            set { SetValue(ChapterProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Chapter.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ChapterProperty =
            DependencyProperty.Register("Chapter", typeof(string), typeof(VersePicker), new PropertyMetadata(""));
        #endregion

        #region dp_Book
        /// <summary>
        /// Written only by a book combo selection; one-way by default like Verse.
        /// </summary>
        public string Book
        {
            get { return (string)GetValue(BookProperty); }
            set { SetValue(BookProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Book.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty BookProperty =
            DependencyProperty.Register("Book", typeof(string), typeof(VersePicker), new PropertyMetadata(""));
        #endregion

        #region Control events
        /// <summary>
        /// Clicking a hint label focuses its text box, and that box's GotFocus then hides the
        /// label.
        /// </summary>
        private void tbl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string name = (sender as TextBlock).Name;
            switch(name)
            {
                case "tblBook":
                    txtBook.Focus();
                    break;
                case "tblChapter":
                    txtChapter.Focus();
                    break;
                case "tblVerse":
                    txtVerse.Focus();
                    break;
            }
        }
        /// <summary>
        /// Right or Return moves focus forward and Left moves it back through book, chapter and
        /// verse. Focus does not wrap, so Left in the book box does nothing.
        /// </summary>
        private void txt_KeyUp(object sender, KeyEventArgs e)
        {
            string txtName = (sender as TextBox).Name;
            switch (txtName)
            {
                case "txtBook":
                    if (e.Key == Key.Right || e.Key == Key.Return)
                    {
                        txtChapter.Focus();
                    }
                    break;
                case "txtChapter":
                    if (e.Key == Key.Right || e.Key == Key.Return)
                    {
                        txtVerse.Focus();
                    }
                    else if (e.Key == Key.Left)
                    {
                        txtBook.Focus();
                    }
                    break;
                case "txtVerse":
                    // Right and Return do nothing in the last box.
                    if (e.Key == Key.Left)
                    {
                        txtChapter.Focus();
                    }
                    break;
            }
           
        }
        /// <summary>
        /// Double-click opens the combo box paired with the text box, so the user can pick from its
        /// list instead of typing.
        /// </summary>
        private void txt_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            string txtName = (sender as TextBox).Name;
            switch (txtName)
            {
                case "txtBook":
                    cmbBooks.IsDropDownOpen = true;
                    break;

                case "txtChapter":
                    cmbChapters.IsDropDownOpen = true;
                    break;

                case "txtVerse":
                    cmbVerses.IsDropDownOpen = true;
                    break;
            }
           
        }
        /// <summary>
        /// The hint comes back only when the box is left empty. Text typed by hand is never copied
        /// into Book, Chapter or Verse here; only combo selections write those.
        /// </summary>
        private void txt_LostFocus(object sender, RoutedEventArgs e)
        {
            string txtName = (sender as TextBox).Name;
            switch (txtName)
            {
                case "txtBook":
                    if (txtBook.Text.Length > 0)
                    {
                        tblBook.Visibility = Visibility.Collapsed;
                        return;
                    }
                    else
                    {
                        tblBook.Visibility = Visibility.Visible;
                        return;
                    }

                case "txtChapter":
                    // A non-empty chapter also runs OpenCommand with a null parameter, and an
                    // empty one does not. DataContext must be a BibleVM for this call.
                    if (txtChapter.Text.Length > 0)
                    {
                        tblChapter.Visibility = Visibility.Collapsed;
                        (DataContext as BibleVM).OpenCommand.Execute(null);
                        return;
                    }
                    else
                    {
                        tblChapter.Visibility = Visibility.Visible;
                        return;
                    }

                case "txtVerse":
                    {
                        if (txtVerse.Text.Length > 0)
                        {
                            tblVerse.Visibility = Visibility.Collapsed;
                            return;
                        }
                        else
                        {
                            tblVerse.Visibility = Visibility.Visible;
                            return;
                        }
                    }
            }
         

           
        }
        /// <summary>
        /// Copies the chosen item into the text box and the matching property, then passes focus
        /// forward. Focusing the filled box and then the next one makes the filled box lose focus,
        /// so txt_LostFocus runs for it. For a chapter pick, that runs OpenCommand whenever the
        /// text is non-empty. A verse pick leaves focus in the verse box.
        /// </summary>
        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cmb = sender as ComboBox ;
            string cmbName = cmb.Name;
            switch (cmbName)
            {
                case "cmbBooks":
                    txtBook.Text = cmb.SelectedItem as string;
                    this.Book = txtBook.Text;
                    txtBook.Focus();
                    txtChapter.Focus();
                    break;
                case "cmbChapters":
                    txtChapter.Text = cmb.SelectedItem as string;
                    this.Chapter = txtChapter.Text;
                    txtChapter.Focus();
                    txtVerse.Focus();
                    break;
                case "cmbVerses":
                    txtVerse.Text = cmb.SelectedItem as string;
                    this.Verse = txtVerse.Text;
                    txtVerse.Focus();
                    break;
            }
          

            
        }

        /// <summary>
        /// Hides the hint while the box is being edited, even if it is empty.
        /// </summary>
        private void txt_GotFocus(object sender, RoutedEventArgs e)
        {
            string txtName = (sender as TextBox).Name;
            switch (txtName)
            {
                case "txtBook":
                    tblBook.Visibility = Visibility.Collapsed;
                    break;
                case "txtChapter":
                    tblChapter.Visibility = Visibility.Collapsed;
                    break;
                case "txtVerse":
                    tblVerse.Visibility = Visibility.Collapsed;
                    break;
            }
            
        }



        private void txtVerse_TextChanged(object sender, TextChangedEventArgs e)
        {
            
        }
        #endregion
    }
}
