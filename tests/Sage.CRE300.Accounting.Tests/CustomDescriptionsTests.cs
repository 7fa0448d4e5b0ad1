/*
 * Checks the term-code lookups of RepTermCodeWrapper through both its static methods and the
 * ICustomDescriptionsRepository instance. Bracketed codes in text are replaced by terms, custom
 * lists come with a default item, and field widths are read by list and field number.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Sage.CRE300.Accounting.Tests
{
    public class CustomDescriptionsTests
    {
        [Fact]
        public void TermCodesListsAndWidthsComeFromTheTerms()
        {
            ICustomDescriptionsRepository repository = new RepTermCodeWrapper();
            string defaultItem;

            // List 101 gives three items and names its default through the out parameter.
            List<string> list = RepTermCodeWrapper.GetCustomList(101, out defaultItem);

            Assert.Equal("Job and Commitment", RepTermCodeWrapper.ReplaceCustomDescriptions("[16F] and [20I]"));
            // With a size of 10, the three-letter result fits whole.
            Assert.Equal("Job", RepTermCodeWrapper.ReplaceCustomDescriptions(10, "[16F]"));
            Assert.Equal("Vendor is required.", repository.ReplaceCustomDescriptions("[8] is required."));
            Assert.Equal(new[] { "Union", "Open shop", "Prevailing wage" }, list);
            Assert.Equal("Open shop", defaultItem);
            Assert.Equal(30, RepTermCodeWrapper.GetFieldWidth(101, 2));
            Assert.Equal(30, repository.GetFieldWidth(101, 2));
        }

        [Fact]
        public void LongResultsAreRetriedWholeOrCutToTheGivenSize()
        {
            // The first pass allows 580 characters for this input of 240; its 40 codes give 600.
            string input = string.Concat(Enumerable.Repeat("[206F]", 40));
            string defaultItem;

            List<string> list = RepTermCodeWrapper.GetCustomList(102, out defaultItem);

            Assert.Equal(string.Concat(Enumerable.Repeat("Compliance type", 40)), RepTermCodeWrapper.ReplaceCustomDescriptions(input));
            // With a size of 11, the longer sentence comes back as its first word only.
            Assert.Equal("Compliance", RepTermCodeWrapper.ReplaceCustomDescriptions(11, "[206F] is required."));
            // The list in the terms is 1199 characters, past the first 1000-character buffer.
            Assert.Equal(Enumerable.Range(1, 120).Select(i => "Craft " + i.ToString("000")), list);
            Assert.Equal("Craft 120", defaultItem);
        }

        [Fact]
        public void UnknownCodesStayAndUnknownFieldsGiveNothing()
        {
            string defaultItem;

            List<string> list = RepTermCodeWrapper.GetCustomList(999, out defaultItem);

            // An unknown code and an unclosed bracket stay as written, while the known code
            // between them is replaced.
            Assert.Equal("[999F] for Job, [16F", RepTermCodeWrapper.ReplaceCustomDescriptions("[999F] for [16F], [16F"));
            // An unknown list gives an empty list and an empty default, not null.
            Assert.Empty(list);
            Assert.Equal(string.Empty, defaultItem);
            Assert.Equal(0, RepTermCodeWrapper.GetFieldWidth(101, 3));
        }
    }
}
