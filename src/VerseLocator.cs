/*
 * Lets the user choose a book, chapter and verse by clicking buttons on three panels, one in view
 * at a time. Assigning a new list to Books, Chapters or Verses rebuilds that panel's buttons. A
 * click on a panel button writes Book, Chapter or Verse, which bind two-way by default, and slides
 * the next panel in. ChangeTab does the sliding by animating each panel's TranslateTransform.X
 * with three reused DoubleAnimation objects and highlights the active tab button. SizeChanged
 * keeps hidden panels away from the edge, and Return in the text input runs the navigate command
 * of the BibleVM in DataContext.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ViewModels;
using System.Windows.Input;
using System.Windows.Media;

namespace TheBible
{
    /// <summary>
    /// Interaction logic for VerseLocator.xaml
    /// </summary>
    public partial class VerseLocator : UserControl
    {
        private BibleVM bvm = new BibleVM();

        public VerseLocator()
        {
            InitializeComponent();
            this.bookTransAnimation = new DoubleAnimation();
            this.chapTransAnimation = new DoubleAnimation();
            this.verseTransAnimation = new DoubleAnimation();
            // Saved before any tab is highlighted, so ChangeTab can put this background back on
            // the tabs that are not chosen.
            this.tabButtonBackground = btnTabBook.Background;
            this.bookTransAnimation.Duration = chapTransAnimation.Duration = verseTransAnimation.Duration = TimeSpan.FromMilliseconds(150);
            this.Loaded += new RoutedEventHandler(VerseLocator_Loaded);
        }

        /// <summary>
        /// Runs on Loaded rather than in the constructor, where ActualWidth is still 0 and every
        /// slide distance would be zero; starts with the Book panel in view.
        /// </summary>
        void VerseLocator_Loaded(object sender, RoutedEventArgs e)
        {
            ChangeTab(BibleEnum.Book);
        }

        #region dp_Verse
        /// <summary>
        /// Written when a button in the verse panel is clicked; empty string until then.
        /// </summary>
        public string Verse
        {
            get { return (string)GetValue(VerseProperty); }
            set { SetValue(VerseProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Verse.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty VerseProperty =
            DependencyProperty.Register("Verse", typeof(string), typeof(VerseLocator),
            new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        #endregion

        #region dp_Chapter
        /// <summary>
        /// Written from the chapter panel, after which the verse panel slides in.
        /// </summary>
        public string Chapter
        {
            get { return (string)GetValue(ChapterProperty); }
            set { SetValue(ChapterProperty, value); }
        }
        // Using a DependencyProperty as the backing store for Chapter.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ChapterProperty =
            DependencyProperty.Register("Chapter", typeof(string), typeof(VerseLocator),
            new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        #endregion

        #region dp_Book
        /// <summary>
        /// Written from the book panel, after which the chapter panel slides in.
        /// </summary>
        public string Book
        {
            get { return (string)GetValue(BookProperty); }
            set { SetValue(BookProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Book.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty BookProperty =
            DependencyProperty.Register("Book", typeof(string), typeof(VerseLocator),
            new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        #endregion

        #region dp_Books
        /// <summary>
        /// A new list rebuilds the book panel through BooksPropertyChanged; adding or removing
        /// items in the same list raises no callback, because only a new property value does.
        /// </summary>
        public List<string> Books
        {
            get { return (List<string>)GetValue(BooksProperty); }
            set { SetValue(BooksProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Books.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty BooksProperty =
            DependencyProperty.Register("Books", typeof(List<string>), typeof(VerseLocator),
              new PropertyMetadata(null, new PropertyChangedCallback(BooksPropertyChanged)));

        /// <summary>
        /// Refills the book panel in list order: an Old Testament header, then one button per name,
        /// whose Content is read back into Book on click. A New Testament header goes just before
        /// any entry exactly equal to "Matthew", so [Genesis, Exodus, Matthew] gives header,
        /// Genesis, Exodus, header, Matthew. The new value must be a non-null List&lt;string&gt;;
        /// an empty list leaves only the first header.
        /// </summary>
        private static void BooksPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            VerseLocator uc = (VerseLocator)sender;
            uc.stkBooks.Children.Clear();
            TextBlock tbl = new TextBlock();
            tbl.Text = "Old Testament";
            tbl.Background = Brushes.SkyBlue;
            uc.stkBooks.Children.Add(tbl);
            foreach (string bk in e.NewValue as List<string>)
            {
                if (bk == "Matthew")
                {
                    TextBlock tblNew = new TextBlock();
                    tblNew.Text = "New Testament";
                    tblNew.Background = Brushes.SkyBlue;
                    uc.stkBooks.Children.Add(tblNew);
                }

                Button btn = new Button();
                btn.Content = bk;
                uc.stkBooks.Children.Add(btn);
            }
        }
        #endregion

        #region dp_Chapters
        /// <summary>
        /// A new list rebuilds the chapter panel through ChaptersPropertyChanged.
        /// </summary>
        public List<string> Chapters
        {
            get { return (List<string>)GetValue(ChaptersProperty); }
            set { SetValue(ChaptersProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Chapters.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ChaptersProperty =
            DependencyProperty.Register("Chapters",typeof(List<string>), typeof(VerseLocator),
              new PropertyMetadata(null, new PropertyChangedCallback(ChaptersPropertyChanged)));

        /// <summary>
        /// Replaces every button in the chapter panel with one per label, in list order and with no
        /// headers; the new value must be a non-null List&lt;string&gt;.
        /// </summary>
        private static void ChaptersPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            VerseLocator uc = sender as VerseLocator;
            List<string> lsChaps = e.NewValue as List<string>;
            uc.stkChapters.Children.Clear();
            foreach (string chap in lsChaps)
            {
                Button btn = new Button();
                btn.Content = chap;
                uc.stkChapters.Children.Add(btn);
            }
        }
        #endregion

        #region dp_Verses
        /// <summary>
        /// A new list rebuilds the verse panel through VersesPropertyChanged.
        /// </summary>
        public List<string> Verses
        {
            get { return (List<string>)GetValue(VersesProperty); }
            set { SetValue(VersesProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Verses.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty VersesProperty =
            DependencyProperty.Register("Verses",typeof(List<string>),  typeof(VerseLocator),
              new PropertyMetadata(null, new PropertyChangedCallback(VersesPropertyChanged)));

        /// <summary>
        /// Same rebuild as for chapters: one button per label, and the new value must be a non-null
        /// List&lt;string&gt;.
        /// </summary>
        private static void VersesPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            VerseLocator uc = sender as VerseLocator;
            List<string> ls = e.NewValue as List<string>;
            uc.stkVerses.Children.Clear();
            foreach (string v in ls)
            {
                Button btn = new Button();
                btn.Content = v;
                uc.stkVerses.Children.Add(btn);
            }
        }
        #endregion

        /// <summary>
        /// Panels already moved off-screen are pushed to the new width, so a wider control doesn't
        /// uncover them at the edge. The panel showing at X = 0 is left alone. The slide animations
        /// hold X after they end, so the new place is set by an animation too.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // ActualWidth already holds the new size here, and each moved panel goes to
            // -ActualWidth with a zero-length animation. A panel caught mid-slide also has a
            // non-zero X, so it is moved as well.
            if(versesTransTransform.X != 0)
                versesTransTransform.BeginAnimation(TranslateTransform.XProperty, new DoubleAnimation(-this.ActualWidth, TimeSpan.Zero));

            if(chaptersTransTransform.X != 0)
                chaptersTransTransform.BeginAnimation(TranslateTransform.XProperty, new DoubleAnimation(-this.ActualWidth, TimeSpan.Zero));

            if(booksTransTransform.X != 0)
                booksTransTransform.BeginAnimation(TranslateTransform.XProperty, new DoubleAnimation(-this.ActualWidth, TimeSpan.Zero));
                
        }

        #region button events
        /// <summary>
        /// Names the three panels and their tab buttons for ChangeTab.
        /// </summary>
        enum BibleEnum
        {
            Book, Chapter, Verse
        }
        /// <summary>
        /// One animation per panel, reused on every call: ChangeTab rewrites From and To before
        /// each start, and whatever it set for one tab stays on the object for the next call.
        /// </summary>
        DoubleAnimation bookTransAnimation;
        DoubleAnimation chapTransAnimation;
        DoubleAnimation verseTransAnimation;

        Brush tabButtonBackground;

        /// <summary>
        /// The two panels not chosen animate from -ActualWidth to ActualWidth, and the chosen one
        /// animates to 0. The chosen panel's From is left over from earlier calls. If never set,
        /// the slide starts at the current X; once the panel has been sent away it is -ActualWidth,
        /// so the panel enters from the left. With width 300, picking Chapter after Book sends the
        /// book and verse panels from -300 to 300 and the chapter panel from -300 to 0 in 150 ms.
        /// </summary>
        private void ChangeTab(BibleEnum enm)
        {
            switch (enm)
            {
                case BibleEnum.Book:
                    chapTransAnimation.To = verseTransAnimation.To = this.ActualWidth;
                    chapTransAnimation.From = verseTransAnimation.From = - this.ActualWidth;
                    chaptersTransTransform.BeginAnimation(TranslateTransform.XProperty,chapTransAnimation);
                    versesTransTransform.BeginAnimation(TranslateTransform.XProperty,verseTransAnimation);
                    bookTransAnimation.To = 0;
                    booksTransTransform.BeginAnimation(TranslateTransform.XProperty, bookTransAnimation);
                    btnTabChapter.Background = btnTabVerse.Background = tabButtonBackground;
                    btnTabBook.Background = Brushes.SkyBlue;
                    break;

                case BibleEnum.Chapter:
                    bookTransAnimation.To = verseTransAnimation.To = this.ActualWidth;
                    bookTransAnimation.From = verseTransAnimation.From = -this.ActualWidth;
                    booksTransTransform.BeginAnimation(TranslateTransform.XProperty, bookTransAnimation);
                    versesTransTransform.BeginAnimation(TranslateTransform.XProperty, verseTransAnimation);
                    chapTransAnimation.To = 0;
                    chaptersTransTransform.BeginAnimation(TranslateTransform.XProperty, chapTransAnimation);
                    btnTabBook.Background = btnTabVerse.Background = tabButtonBackground;
                    btnTabChapter.Background = Brushes.SkyBlue;
                    break;

                case BibleEnum.Verse:
                    bookTransAnimation.To = chapTransAnimation.To = this.ActualWidth;
                    bookTransAnimation.From = chapTransAnimation.From = -this.ActualWidth;
                    booksTransTransform.BeginAnimation(TranslateTransform.XProperty, bookTransAnimation);
                    chaptersTransTransform.BeginAnimation(TranslateTransform.XProperty, chapTransAnimation);
                    verseTransAnimation.To = 0;
                    versesTransTransform.BeginAnimation(TranslateTransform.XProperty, verseTransAnimation);
                    btnTabChapter.Background = btnTabBook.Background = tabButtonBackground;
                    btnTabVerse.Background = Brushes.SkyBlue;
                    break;
            }
        }

        /// <summary>
        /// Return runs NavigateCommand with a null parameter, and other keys do nothing.
        /// DataContext must be a BibleVM for the cast to succeed.
        /// </summary>
        private void txtVerseInput_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                ((BibleVM)this.DataContext).NavigateCommand.Execute(null);
            }
        }

        /// <summary>
        /// Selecting the whole entry lets new typing replace it.
        /// </summary>
        private void txtVerseInput_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            txtVerseInput.SelectAll();
        }

        /// <summary>
        /// The tab buttons are told apart only by their Content text, "Book", "Chap" and "Vs"; any
        /// other content does nothing.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn.Content.ToString() == "Book")
            {
                ChangeTab(BibleEnum.Book);
            }
            else if (btn.Content.ToString() == "Chap")
            {
                ChangeTab(BibleEnum.Chapter);
            }
            else if (btn.Content.ToString() == "Vs")
            {
                ChangeTab(BibleEnum.Verse);
            }
        }

        #region NavigationButtons
        /// <summary>
        /// Finds the panel that holds the clicked button by checking visual descendancy against
        /// books, then chapters, then verses, and stops at the first match. Choosing a book or
        /// chapter writes the property and moves to the next tab; choosing a verse only writes
        /// Verse and leaves the verse panel in view. A button in none of the panels changes
        /// nothing.
        /// </summary>
        private void NavigationButtons_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if(btn.IsDescendantOf(stkBooks))
            {
                this.Book = btn.Content as string;
                ChangeTab(BibleEnum.Chapter);
                return;
            }

            if (btn.IsDescendantOf(stkChapters))
            {
                Chapter = btn.Content as string;
                ChangeTab(BibleEnum.Verse);
                return;
            }

            if (btn.IsDescendantOf(stkVerses))
            {
                Verse = btn.Content as string;
                return;
            }
        }
        #endregion

        #endregion
    }
}
