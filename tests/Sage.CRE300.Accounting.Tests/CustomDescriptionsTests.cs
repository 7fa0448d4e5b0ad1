using System.Collections.Generic;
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

            List<string> list = RepTermCodeWrapper.GetCustomList(101, out defaultItem);

            Assert.Equal("Job and Commitment", RepTermCodeWrapper.ReplaceCustomDescriptions("[16F] and [20I]"));
            Assert.Equal("Job", RepTermCodeWrapper.ReplaceCustomDescriptions(10, "[16F]"));
            Assert.Equal("Vendor is required.", repository.ReplaceCustomDescriptions("[8] is required."));
            Assert.Equal(new[] { "Union", "Open shop", "Prevailing wage" }, list);
            Assert.Equal("Open shop", defaultItem);
            Assert.Equal(30, RepTermCodeWrapper.GetFieldWidth(101, 2));
            Assert.Equal(30, repository.GetFieldWidth(101, 2));
        }
    }
}
