using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace ViewModels
{
    /// <summary>
    /// The Bible that VerseLocator, VersePicker and the window show. Each version is a UTF-8 text
    /// file in Bibles/ beside the program, named after it, one verse a line as
    /// Book TAB Chapter TAB Verse TAB Text, in canonical order.
    /// </summary>
    public class BibleVM : ObservableObject
    {
        private readonly string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Bibles");
        private List<string[]> lines = new List<string[]>();
        private string version, book = "", chapter = "", verse = "", verseText;
        // The chapter the window shows, which stays open while another book or chapter is browsed.
        private string openBook = "", openChapter = "";
        private List<string> books, chapters, verses, chapterText;

        public BibleVM()
        {
            Versions = Directory.GetFiles(folder, "*.txt").Select(Path.GetFileNameWithoutExtension).OrderBy(v => v).ToList();
            OpenCommand = new RelayCommand(Open);
            NavigateCommand = new RelayCommand(Navigate);
            Version = Versions.First();
        }

        public List<string> Versions { get; }

        /// <summary>
        /// Opens Book and Chapter in the window.
        /// </summary>
        public ICommand OpenCommand { get; }

        /// <summary>
        /// Goes to Reference, "Book Chapter" or "Book Chapter:Verse"; one the version lacks changes
        /// nothing.
        /// </summary>
        public ICommand NavigateCommand { get; }

        /// <summary>
        /// The reference typed in the locator's box.
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// Loads the version's file, lists its books and shows the open chapter in its words.
        /// </summary>
        public string Version
        {
            get { return version; }
            set
            {
                if (!SetProperty(ref version, value))
                    return;
                lines = File.ReadAllLines(Path.Combine(folder, value + ".txt")).Select(l => l.Split('\t')).ToList();
                Books = lines.Select(l => l[0]).Distinct().ToList();
                Chapters = Column(1, book);
                Verses = Column(2, book, chapter);
                ShowChapter();
            }
        }

        // Each list is replaced, never changed in place: VerseLocator rebuilds its buttons only then.
        public List<string> Books
        {
            get { return books; }
            private set { SetProperty(ref books, value); }
        }

        public List<string> Chapters
        {
            get { return chapters; }
            private set { SetProperty(ref chapters, value); }
        }

        public List<string> Verses
        {
            get { return verses; }
            private set { SetProperty(ref verses, value); }
        }

        /// <summary>
        /// A new book lists its chapters and clears Chapter and Verse.
        /// </summary>
        public string Book
        {
            get { return book; }
            set
            {
                if (!SetProperty(ref book, value))
                    return;
                Chapters = Column(1, value);
                Chapter = "";
                Verse = "";
            }
        }

        /// <summary>
        /// A chapter lists its verses; a new one clears Verse, so any verse picked in it opens it.
        /// </summary>
        public string Chapter
        {
            get { return chapter; }
            set
            {
                if (SetProperty(ref chapter, value))
                    Verse = "";
                Verses = Column(2, book, value);
            }
        }

        /// <summary>
        /// A verse opens its chapter, with the verse selected.
        /// </summary>
        public string Verse
        {
            get { return verse; }
            set
            {
                if (SetProperty(ref verse, value) && !string.IsNullOrEmpty(value))
                    Open();
            }
        }

        /// <summary>
        /// The open chapter, one entry a verse: its number, a space and its text.
        /// </summary>
        public List<string> ChapterText
        {
            get { return chapterText; }
            private set { SetProperty(ref chapterText, value); }
        }

        /// <summary>
        /// The entry of ChapterText that holds Verse, or null.
        /// </summary>
        public string VerseText
        {
            get { return verseText; }
            private set { SetProperty(ref verseText, value); }
        }

        private void Open()
        {
            openBook = book;
            openChapter = chapter;
            ShowChapter();
        }

        private void ShowChapter()
        {
            ChapterText = lines.Where(l => l[0] == openBook && l[1] == openChapter).Select(l => l[2] + " " + l[3]).ToList();
            VerseText = ChapterText.FirstOrDefault(t => t.StartsWith(verse + " "));
        }

        private void Navigate()
        {
            Match match = Regex.Match(Reference ?? "", @"^\s*(.+?)\s+(\d+)(:(\d+))?\s*$");
            string name = Books.FirstOrDefault(b => string.Equals(b, match.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
            string chapterNumber = match.Groups[2].Value, verseNumber = match.Groups[4].Value;
            if (!lines.Any(l => l[0] == name && l[1] == chapterNumber && (verseNumber == "" || l[2] == verseNumber)))
                return;
            Book = name;
            Chapter = chapterNumber;
            Verse = verseNumber;
            Open();
        }

        /// <summary>
        /// The distinct values of one column (1 chapter, 2 verse) in a book, or in one of its
        /// chapters; empty for a book or chapter the version lacks.
        /// </summary>
        private List<string> Column(int column, string inBook, string inChapter = null)
        {
            return lines.Where(l => l[0] == inBook && (inChapter == null || l[1] == inChapter)).Select(l => l[column]).Distinct().ToList();
        }
    }
}
