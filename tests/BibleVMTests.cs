/*
 * Exercises BibleVM against the shipped Bibles files, which here hold two versions, "Plain" and
 * "Short", with the books Genesis, Psalms, Matthew and John. Each test sets Book, Chapter, Verse,
 * Version or Reference and runs the commands, in the order the window and pickers would, then
 * checks the lists and the open chapter.
 */
using System.Collections.Generic;
using ViewModels;
using Xunit;

namespace TheBible.Tests
{
    /// <summary>
    /// BibleVM on the shipped Bibles/ files, as the window, VerseLocator and VersePicker drive it.
    /// </summary>
    public class BibleVMTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts from a fresh view model
        /// with "Plain" loaded and no chapter open.
        /// </summary>
        private readonly BibleVM vm = new BibleVM();

        [Fact]
        public void ChoosingAVersionLoadsItsBooksAndTheOpenChapterInItsWords()
        {
            Assert.Equal(new[] { "Plain", "Short" }, vm.Versions);
            Assert.Equal("Plain", vm.Version);
            vm.Book = "John";
            vm.Chapter = "3";
            vm.OpenCommand.Execute(null);
            List<string> plain = vm.ChapterText, books = vm.Books;

            // The version setter rebuilds every list and reshows John 3 from the new lines without
            // another Open.
            vm.Version = "Short";

            // Same content in a new list shows Books is replaced rather than changed in place.
            Assert.NotSame(books, vm.Books);
            Assert.Equal(books, vm.Books);
            Assert.Equal(plain.Count, vm.ChapterText.Count);
            Assert.StartsWith("16 Short sample", vm.ChapterText[0]);
        }

        [Fact]
        public void BooksComeInCanonicalOrderWithMatthewAsTheHeaderExpects()
        {
            Assert.Equal(new[] { "Genesis", "Psalms", "Matthew", "John" }, vm.Books);
        }

        [Fact]
        public void PickingABookListsItsChaptersAndAChapterItsVerses()
        {
            vm.Book = "Genesis";
            vm.Chapter = "2";
            vm.Verse = "3";
            List<string> verses = vm.Verses;

            // The new book clears Chapter, and Column with chapter "" matches no line, so Verses
            // comes back empty.
            vm.Book = "John";

            Assert.Equal(new[] { "1", "3" }, vm.Chapters);
            Assert.Equal("", vm.Chapter);
            Assert.Equal("", vm.Verse);
            Assert.NotSame(verses, vm.Verses);
            Assert.Empty(vm.Verses);

            vm.Chapter = "3";

            Assert.Equal(new[] { "16", "17", "18" }, vm.Verses);
        }

        [Fact]
        public void PickingAVerseOpensItsChapterWithTheVerseSelected()
        {
            vm.Book = "Genesis";
            vm.Chapter = "1";

            // Setting a non-empty verse calls Open; VerseText is found by the prefix "2 ".
            vm.Verse = "2";

            Assert.Equal(3, vm.ChapterText.Count);
            Assert.StartsWith("1 ", vm.ChapterText[0]);
            Assert.Equal(vm.ChapterText[1], vm.VerseText);

            // The same verse number in the next chapter is a new pick and opens that chapter.
            vm.Chapter = "2";
            // The chapter change cleared Verse, so the next "2" counts as a change and opens
            // chapter 2.
            Assert.Equal("", vm.Verse);
            vm.Verse = "2";

            Assert.Contains("the work stops", vm.ChapterText[1]);
            Assert.Equal(vm.ChapterText[1], vm.VerseText);
        }

        [Fact]
        public void OpenCommandOpensBookAndChapterAndKeepsThemOpenWhileBrowsing()
        {
            vm.Book = "Matthew";
            vm.Chapter = "5";

            vm.OpenCommand.Execute(null);
            vm.Book = "John";

            // John was only browsed, so ChapterText still holds the Matthew 5 that Open
            // snapshotted. Verse is "", and no entry starts with " ", so VerseText is null.
            Assert.Equal(3, vm.ChapterText.Count);
            Assert.Contains("Jesus sees the crowds", vm.ChapterText[0]);
            Assert.Null(vm.VerseText);
        }

        [Theory]
        [InlineData("john 3:16", "16")]
        [InlineData(" John  3 ", "")]
        public void NavigateGoesToATypedReference(string reference, string verse)
        {
            vm.Reference = reference;

            vm.NavigateCommand.Execute(null);

            Assert.Equal(new[] { "John", "3", verse }, new[] { vm.Book, vm.Chapter, vm.Verse });
            Assert.StartsWith("16 ", vm.ChapterText[0]);
            Assert.Equal(verse == "" ? null : vm.ChapterText[0], vm.VerseText);
        }

        [Theory]
        [InlineData("Jude 1")]
        [InlineData("John 2")]
        [InlineData("John 3:1")]
        [InlineData("John")]
        [InlineData(null)]
        public void NavigateToAReferenceTheVersionLacksChangesNothing(string reference)
        {
            // "John" and null fail the pattern and leave an empty chapter number that matches no
            // line. "John 2" and "John 3:1" name a chapter or verse the version lacks.
            vm.Book = "Genesis";
            vm.Chapter = "1";
            vm.Verse = "1";
            List<string> text = vm.ChapterText;
            vm.Reference = reference;

            vm.NavigateCommand.Execute(null);

            Assert.Equal(new[] { "Genesis", "1", "1" }, new[] { vm.Book, vm.Chapter, vm.Verse });
            // Navigate returned before any setter ran, so even the list reference is unchanged.
            Assert.Same(text, vm.ChapterText);
        }

        [Theory]
        [InlineData("")]
        [InlineData("Nowhere")]
        public void AnEmptyOrUnknownBookOrChapterGivesEmptyLists(string value)
        {
            vm.Book = "John";
            vm.Chapter = value;
            Assert.Empty(vm.Verses);

            vm.Book = value;

            Assert.Empty(vm.Chapters);
            Assert.Empty(vm.Verses);
        }
    }
}
