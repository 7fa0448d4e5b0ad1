/*
 * Round-trips notes and attachment links through AttachmentsHelper. The formatted text is the
 * links joined by a bar, then two bars, then the notes. Null notes and null links parse back as
 * empty text and an empty list.
 */
using System.Collections;
using Xunit;

namespace Sage.CRE300.Accounting.Tests
{
    public class AttachmentsHelperTests
    {
        [Fact]
        public void AttachmentsFormatAndParseBack()
        {
            string attachments = AttachmentsHelper.FormatAttachments("call first", new ArrayList { @"c:\a.pdf", @"c:\b.doc" });
            string notes;
            ArrayList links;

            AttachmentsHelper.ParseAttachments(attachments, out notes, out links);

            Assert.Equal(@"c:\a.pdf|c:\b.doc||call first", attachments);
            Assert.Equal("call first", notes);
            Assert.Equal(new object[] { @"c:\a.pdf", @"c:\b.doc" }, links.ToArray());
        }

        [Fact]
        public void NoLinksParseToAnEmptyList()
        {
            string notes;
            ArrayList links;

            AttachmentsHelper.ParseAttachments(AttachmentsHelper.FormatAttachments(null, null), out notes, out links);

            Assert.Equal(string.Empty, notes);
            Assert.Empty(links);
        }
    }
}
