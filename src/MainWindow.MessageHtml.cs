/*
 * Fills an HTML template with one message's attachments, body, CC, From and To recipients,
 * subject, delivery time and extra markup, then writes the result to disk. The template is copied
 * over htmlFile and read into a string. A fixed series of edits then runs, each in its own try
 * block. Each edit finds resource-defined markers with IndexOf and either inserts text before a
 * marker or rebuilds the span from a start tag through its end tag. mapiMessage supplies the body,
 * subject, delivery time and MAPI attachments, and mailMessage supplies the recipients and its own
 * attachments. Some edits share markers, so their order matters.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using TelraNix.Properties;
using MailMessage = Aspose.Email.MailMessage;

namespace TelraNix {
    public partial class MainWindow : Form {
        /// <summary>
        /// Saves each attachment into a subfolder of outputFolder and links it by a path relative
        /// to the textBoxPSTTarget text. That path is only right when outputFolder lies under that
        /// target text. htmlFile is overwritten twice: first with the raw template, then with the
        /// filled page. The method returns nothing, and the filled file on disk is its only result.
        /// </summary>
        private void WriteMessageHtml(MailMessage mailMessage,
            MapiMessage mapiMessage, string htmlFile,
            string outputFolder) {
            // Only the template copy, the read and the final write can end the method with an
            // exception. The outer catch rethrows it. Every section between them has its own empty
            // catch, so a failure there only leaves that part of the template unchanged.
            try {
                // The template path is built from systemPath and two resource strings. The first
                // resource is also used elsewhere in this method to join a folder to a file name.
                var templatePath = systemPath +
                                   Resources.MainWindow__cb4671091625c41c29b4412127711b5d2_ +
                                   Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__4;
                // Passing true lets the copy replace an htmlFile left by an earlier run; without
                // it a second export to the same name would throw.
                File.Copy(templatePath, htmlFile, true);
                // The file is decoded with a plain UTF8Encoding. If the template starts with a
                // byte order mark, it survives as a character in html and is encoded back into the
                // output at the end.
                var htmlBytes = File.ReadAllBytes(htmlFile);
                var html =
                    new UTF8Encoding().GetString(htmlBytes);
                try {
                    // Stays empty when the message has no attachments. In that case nothing is
                    // inserted, because the later insert is guarded by the same count test.
                    var attachmentHtml = string.Empty;
                    // The attachment folder path is built whenever this section runs. The folder
                    // itself is created only when there is at least one attachment.
                    var attachmentFolder = outputFolder +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2_ +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__2;
                    // Either collection having items opens the table. Its closing resource is
                    // appended under the same condition at the end of this section, so the opening
                    // and closing parts always appear together.
                    if (mailMessage.Attachments.Count > 0 ||
                        mapiMessage.Attachments.Count > 0) {
                        if (Directory.Exists(attachmentFolder) == false) {
                            Directory.CreateDirectory(attachmentFolder);
                        }
                        try {
                            var tableStart = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__6;
                            attachmentHtml = tableStart + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__9;
                        }
                        catch (Exception) {
                        }
                    }
                    // Rows for MAPI attachments come first, followed by rows for mailMessage
                    // attachments. The same attachment present in both collections can therefore
                    // be saved and listed twice.
                    var mapiAttachments = mapiMessage.Attachments;
                    for (int index = 0;
                        index < mapiAttachments.Count;
                        index++) {
                        var mapiAttachment = mapiAttachments[index];
                        // Only MAPI attachments whose display name appears somewhere in the HTML
                        // body are saved and listed. This test sits outside the per-attachment try
                        // block. An exception here, for example from a null BodyHtml, leaves the
                        // loop, so the whole attachment table is dropped.
                        var isInBody =
                            mapiMessage.BodyHtml.Contains(mapiAttachment.DisplayName);
                        if (isInBody) {
                            try {
                                // Stays empty when neither content-id property is present or
                                // reading one throws; the row then omits its content-id cell.
                                var contentId = string.Empty;
                                try {
                                    if (mapiAttachment.Properties.ContainsKey(
                                            MapiPropertyTag.PR_ATTACH_CONTENT_ID) ||
                                        mapiAttachment.Properties.ContainsKey(
                                            MapiPropertyTag.PR_ATTACH_CONTENT_ID_W)) {
                                        // The non-wide property is preferred when both exist; the
                                        // wide variant is read only as a fallback.
                                        contentId =
                                            mapiAttachment.Properties.ContainsKey(
                                                MapiPropertyTag.PR_ATTACH_CONTENT_ID)
                                                ? mapiAttachment.Properties[
                                                    MapiPropertyTag.PR_ATTACH_CONTENT_ID].GetString()
                                                : mapiAttachment.Properties[
                                                    MapiPropertyTag.PR_ATTACH_CONTENT_ID_W].GetString();
                                    }
                                }
                                catch {
                                }
                                // The name is taken from the first non-null of LongFileName,
                                // DisplayName and FileName. If all three are null, the name stays
                                // empty.
                                var fileName = string.Empty;
                                if (mapiAttachment.LongFileName != null)
                                    fileName = mapiAttachment.LongFileName;
                                else if (mapiAttachment.DisplayName != null)
                                    fileName = mapiAttachment.DisplayName;
                                else if (mapiAttachment.FileName != null)
                                    fileName = mapiAttachment.FileName;
                                // Path.GetFileName keeps only the last path segment of the name,
                                // so a name that carries directories is still saved directly
                                // inside attachmentFolder. Two attachments with the same name map
                                // to the same savedPath.
                                var savedPath = attachmentFolder +
                                                Resources.MainWindow__cb4671091625c41c29b4412127711b5d2_ +
                                                Path.GetFileName(fileName);
                                // A failure while saving is caught by the try block around this
                                // attachment. Only that attachment's row is lost.
                                mapiAttachment.Save(savedPath);
                                // A row is added only when the file is on disk after Save. A save
                                // that quietly writes nothing therefore leaves no link to a
                                // missing file.
                                if (File.Exists(savedPath) == true) {
                                    var fileLength = new FileInfo(savedPath).Length;
                                    // Every row is built from the same cell pattern: a label
                                    // resource, the __3 resource, the value, __3 again, then __1
                                    // to close the cell. The link cell is the only one that ends
                                    // with __20 instead.
                                    var row =
                                        Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__11 +
                                        Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                                    var extension = string.Empty;
                                    if (mapiAttachment.Extension != null) {
                                        extension = mapiAttachment.Extension;
                                    }
                                    else {
                                        // Falls back to the text after the last occurrence of
                                        // resource __14. For example, if that occurrence is at
                                        // index 12 of a 16-character name, Substring(13) gives the
                                        // last 3 characters. With no occurrence, the extension
                                        // stays empty.
                                        var dotIndex =
                                            fileName.LastIndexOf(
                                                Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__14);
                                        if (dotIndex != -1) {
                                            extension = fileName.Substring(dotIndex + 1);
                                        }
                                    }
                                    row += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__12 +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                           extension +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                                    // The saved file's byte length is formatted with a resource
                                    // format string. The size shown is what reached the disk, not
                                    // a size read from the message.
                                    var sizeFormat =
                                        Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__13;
                                    var sizeText = fileLength.ToString(sizeFormat);
                                    row += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__15 +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                           sizeText +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                                    // The content-id cell appears only for MAPI attachments that
                                    // carry one, so rows in the same table can differ in cell
                                    // count.
                                    if (contentId.Length > 0) {
                                        row += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__16 +
                                               Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                               contentId +
                                               Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                               Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                                    }
                                    // The MIME cell uses MimeTag here, while mailMessage
                                    // attachments below use ContentType.MediaType.
                                    row += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__17 +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                           mapiAttachment.MimeTag.ToString() +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                                    row += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__18 +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                           fileName +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                                    var relativePath = string.Empty;
                                    var fullPath = savedPath;
                                    // Drops the target folder text plus one following character
                                    // from the front of the saved path. For example, with a target
                                    // of length 10 and a saved path of length 40, Remove(0, 11)
                                    // leaves the last 29 characters. A saved path shorter than
                                    // that makes Remove throw, and only this row is lost.
                                    relativePath =
                                        fullPath.Remove(0, textBoxPSTTarget.Text.Length + 1);
                                    // Every occurrence of the resource used to join path parts is
                                    // replaced with resource __21 before the path is put into the
                                    // link.
                                    relativePath =
                                        relativePath.Replace(
                                            Resources.MainWindow__cb4671091625c41c29b4412127711b5d2_,
                                            Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__21);
                                    row += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__19 +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                           relativePath +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                           Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__20;
                                    // Rows are appended in loop order, so the table follows the
                                    // order of the attachment collection.
                                    attachmentHtml = attachmentHtml + row;
                                }
                            }
                            catch {
                            }
                        }
                    }
                    // mailMessage attachments are all listed; they do not need to be named in the
                    // body, unlike MAPI attachments above.
                    foreach (var attachment in mailMessage.Attachments) {
                        try {
                            // If attachment.Name is null, LastIndexOf below would throw. That
                            // failure, like any other in this block, only skips this attachment.
                            var savedPath = attachmentFolder +
                                            Resources.MainWindow__cb4671091625c41c29b4412127711b5d2_ +
                                            Path.GetFileName(attachment.Name);
                            attachment.Save(savedPath);
                            if (File.Exists(savedPath) == true) {
                                var fileLength = new FileInfo(savedPath).Length;
                                var row =
                                    Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__11 +
                                    Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                                var extension = string.Empty;
                                // The extension always comes from Name here, using the same __14
                                // rule as the MAPI fallback above.
                                var dotIndex =
                                    attachment.Name.LastIndexOf(
                                        Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__14);
                                if (dotIndex != -1) {
                                    extension = attachment.Name.Substring(dotIndex + 1);
                                }
                                row += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__12 +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                       extension +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                                var sizeFormat =
                                    Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__13;
                                var sizeText = fileLength.ToString(sizeFormat);
                                row += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__15 +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                       sizeText +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                                // These rows never have a content-id cell.
                                row += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__17 +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                       attachment.ContentType.MediaType.ToString() +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                                row += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__18 +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                       attachment.Name +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                                var relativePath = string.Empty;
                                var fullPath = savedPath;
                                // Uses the same prefix removal as the MAPI rows and has the same
                                // length rule: the saved path must be longer than the target text.
                                relativePath =
                                    fullPath.Remove(0, textBoxPSTTarget.Text.Length + 1);
                                relativePath =
                                    relativePath.Replace(
                                        Resources.MainWindow__cb4671091625c41c29b4412127711b5d2_,
                                        Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__21);
                                row += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__19 +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                       relativePath +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                       Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__20;
                                attachmentHtml = attachmentHtml + row;
                            }
                        }
                        catch {
                        }
                    }
                    // The table is closed and placed before the first occurrence of resource __22.
                    // That same resource is the start tag of the plain-text body span handled
                    // next. The attachment block must run first: the plain-text body rebuild finds
                    // __22 again right after the inserted table and replaces only from there. If
                    // __22 is missing, IndexOf returns -1, Insert throws, and the table is
                    // dropped.
                    if (mailMessage.Attachments.Count > 0 ||
                        mapiMessage.Attachments.Count > 0) {
                        attachmentHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__7;
                        var marker = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__22;
                        var markerIndex = html.IndexOf(marker, 0);
                        html = html.Insert(markerIndex, attachmentHtml);
                    }
                }
                catch {
                }
                // Replaces the body span of the template. HTML bodies use the tags __23 and __24,
                // and any other body type uses __22 and __25.
                try {
                    var startTag = string.Empty;
                    var endTag = string.Empty;
                    if (mapiMessage.BodyType == BodyContentType.Html) {
                        startTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__23;
                        endTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__24;
                    }
                    else {
                        startTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__22;
                        endTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__25;
                    }
                    // Searching for the end tag from startIndex ties it to this start tag rather
                    // than to any earlier copy. A missing start tag gives -1, which makes this
                    // IndexOf throw, so the template body is kept.
                    var startIndex = html.IndexOf(startTag, 0);
                    var endIndex = html.IndexOf(endTag, startIndex);
                    // endIndex is moved past the end tag, so Remove deletes everything from the
                    // start tag through the end tag. For example, a start at 100 and a 6-character
                    // end tag at 150 give endIndex 156, and 56 characters are removed.
                    endIndex = endIndex + endTag.Length;
                    html = html.Remove(startIndex, endIndex - startIndex);
                    var section = string.Empty;
                    var body = string.Empty;
                    // An HTML body is inserted as HTML, while other types use the plain Body text.
                    if (mapiMessage.BodyType == BodyContentType.Html)
                        body = mapiMessage.BodyHtml;
                    else
                        body = mapiMessage.Body;
                    // Two resource-defined replacements are applied to the body in this order.
                    // Unlike the subject and recipient names, the body is not HTML-encoded.
                    body = body.Replace(Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__26,
                        Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__27);
                    body = body.Replace(Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__28,
                        Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__29);
                    // The span is rebuilt with the same tags at the same index, so later blocks
                    // can still find the __23 or __22 tag.
                    section = startTag + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__9 +
                              body + endTag;
                    html = html.Insert(startIndex, section);
                }
                catch {
                }
                try {
                    // The CC list is built only when there is at least one CC recipient. With
                    // none, the template is left as it is at this point.
                    var ccHtml = string.Empty;
                    if (mailMessage.CC.Count > 0) {
                        ccHtml = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__30;
                    }
                    for (int recipientIndex = 0;
                        recipientIndex < mailMessage.CC.Count;
                        recipientIndex++) {
                        // User and address are HTML-encoded before insertion, so markup characters
                        // in names cannot change the page structure.
                        var user = WebUtility.HtmlEncode(mailMessage.CC[recipientIndex].User);
                        var address = WebUtility.HtmlEncode(mailMessage.CC[recipientIndex].Address);
                        // Each recipient is wrapped by __31 and __33, with the address cell first
                        // and the user cell second. The From and To lists below use the same
                        // pattern.
                        ccHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__31;
                        ccHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__8 +
                                  Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                  address +
                                  Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                  Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                        ccHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__32 +
                                  Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                  user +
                                  Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                  Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                        ccHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__33;
                    }
                    // The closing resource __34 is appended only when the opening resource __30
                    // was added, keeping the two parts paired.
                    if (mailMessage.CC.Count > 0)
                        ccHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__34;
                    // The CC list is inserted before the __35 marker. __35 is the start tag of the
                    // To span, and the To block later removes the span from that tag onward. For
                    // that reason, CC must run before the To block.
                    if (mailMessage.CC.Count > 0 && ccHtml.Length > 0) {
                        var marker =
                            Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__35;
                        var markerIndex = html.IndexOf(marker, 0);
                        html = html.Insert(markerIndex, ccHtml);
                    }
                }
                catch {
                }
                // Removes the From span from __36 through __37 and writes a new list in its place.
                try {
                    var startTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__36;
                    var endTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__37;
                    var startIndex = html.IndexOf(startTag, 0);
                    var endIndex = html.IndexOf(endTag, startIndex);
                    endIndex = endIndex + endTag.Length;
                    html = html.Remove(startIndex, endIndex - startIndex);
                    // The rebuilt list opens with __38, not with the removed __36 tag.
                    var fromHtml = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__38;
                    for (int recipientIndex = 0;
                        recipientIndex < mailMessage.From.Count;
                        recipientIndex++) {
                        var user = WebUtility.HtmlEncode(mailMessage.From[recipientIndex].User);
                        var address = WebUtility.HtmlEncode(mailMessage.From[recipientIndex].Address);
                        fromHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__31;
                        fromHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__8 +
                                    Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                    address +
                                    Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                    Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                        fromHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__32 +
                                    Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                    user +
                                    Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                    Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                        fromHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__33;
                    }
                    // The list ends with the same __37 end tag it replaced. With no From entries,
                    // the result is just __38 followed by __37.
                    fromHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__37;
                    html = html.Insert(startIndex, fromHtml);
                }
                catch {
                }
                // Follows the same remove-and-rebuild steps as From, using the __35 to __39 span.
                // The text inserted in its place opens with __40 instead of __35.
                try {
                    var startTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__35;
                    var endTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__39;
                    var startIndex = html.IndexOf(startTag, 0);
                    var endIndex = html.IndexOf(endTag, startIndex);
                    endIndex = endIndex + endTag.Length;
                    html = html.Remove(startIndex, endIndex - startIndex);
                    var toHtml = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__40;
                    for (int recipientIndex = 0;
                        recipientIndex < mailMessage.To.Count;
                        recipientIndex++) {
                        var user = WebUtility.HtmlEncode(mailMessage.To[recipientIndex].User);
                        var address = WebUtility.HtmlEncode(mailMessage.To[recipientIndex].Address);
                        toHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__31;
                        toHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__8 +
                                  Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                  address +
                                  Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                  Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                        toHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__32 +
                                  Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                  user +
                                  Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__3 +
                                  Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__1;
                        toHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__33;
                    }
                    // With no To recipients, the span becomes just __40 followed by __39.
                    toHtml += Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__39;
                    html = html.Insert(startIndex, toHtml);
                }
                catch {
                }
                // Replaces the span from __41 through __42 with the HTML-encoded subject from
                // mapiMessage. mailMessage's subject is not used here.
                try {
                    var startTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__41;
                    var endTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__42;
                    var startIndex = html.IndexOf(startTag, 0);
                    var endIndex = html.IndexOf(endTag, startIndex);
                    endIndex = endIndex + endTag.Length;
                    html = html.Remove(startIndex, endIndex - startIndex);
                    var section = string.Empty;
                    // HtmlEncode keeps characters such as angle brackets in the subject from being
                    // read as markup.
                    section = startTag + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__9 +
                              WebUtility.HtmlEncode(mapiMessage.Subject) + endTag;
                    html = html.Insert(startIndex, section);
                }
                catch {
                }
                // This is the first of three identical blocks that write the same delivery-time
                // text into three different tag pairs: __43/__44, __48/__49 and __50/__51.
                try {
                    var startTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__43;
                    var endTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__44;
                    var startIndex = html.IndexOf(startTag, 0);
                    var endIndex = html.IndexOf(endTag, startIndex);
                    endIndex = endIndex + endTag.Length;
                    html = html.Remove(startIndex, endIndex - startIndex);
                    // Date parts are joined by __45 and time parts by __47, with __46 between the
                    // date and the time. No part is zero-padded, so a month of 3 is written as "3"
                    // and a minute of 7 as "7".
                    var dateText = mapiMessage.DeliveryTime.Year.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__45 +
                                   mapiMessage.DeliveryTime.Month.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__45 +
                                   mapiMessage.DeliveryTime.Day.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__46 +
                                   mapiMessage.DeliveryTime.Hour.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__47 +
                                   mapiMessage.DeliveryTime.Minute.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__47 +
                                   mapiMessage.DeliveryTime.Second.ToString();
                    var section = string.Empty;
                    section = startTag + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__9 +
                              dateText + endTag;
                    html = html.Insert(startIndex, section);
                }
                catch {
                }
                // Has the same steps and text as the block above, applied to the __48/__49 tag
                // pair.
                try {
                    var startTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__48;
                    var endTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__49;
                    var startIndex = html.IndexOf(startTag, 0);
                    var endIndex = html.IndexOf(endTag, startIndex);
                    endIndex = endIndex + endTag.Length;
                    html = html.Remove(startIndex, endIndex - startIndex);
                    var dateText = mapiMessage.DeliveryTime.Year.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__45 +
                                   mapiMessage.DeliveryTime.Month.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__45 +
                                   mapiMessage.DeliveryTime.Day.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__46 +
                                   mapiMessage.DeliveryTime.Hour.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__47 +
                                   mapiMessage.DeliveryTime.Minute.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__47 +
                                   mapiMessage.DeliveryTime.Second.ToString();
                    var section = string.Empty;
                    section = startTag + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__9 +
                              dateText + endTag;
                    html = html.Insert(startIndex, section);
                }
                catch {
                }
                // Has the same steps and text again, applied to the __50/__51 tag pair.
                try {
                    var startTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__50;
                    var endTag = Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__51;
                    var startIndex = html.IndexOf(startTag, 0);
                    var endIndex = html.IndexOf(endTag, startIndex);
                    endIndex = endIndex + endTag.Length;
                    html = html.Remove(startIndex, endIndex - startIndex);
                    var dateText = mapiMessage.DeliveryTime.Year.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__45 +
                                   mapiMessage.DeliveryTime.Month.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__45 +
                                   mapiMessage.DeliveryTime.Day.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__46 +
                                   mapiMessage.DeliveryTime.Hour.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__47 +
                                   mapiMessage.DeliveryTime.Minute.ToString()
                                   + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__47 +
                                   mapiMessage.DeliveryTime.Second.ToString();
                    var section = string.Empty;
                    section = startTag + Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__9 +
                              dateText + endTag;
                    html = html.Insert(startIndex, section);
                }
                catch {
                }
                // Only HTML bodies get this extra step. For other body types, the __52 to __53
                // span is left exactly as it is in the template.
                if (mapiMessage.BodyType == BodyContentType.Html) {
                    try {
                        var startTag =
                            Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__52;
                        var endTag =
                            Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__53;
                        var startIndex = html.IndexOf(startTag, 0);
                        var endIndex = html.IndexOf(endTag, startIndex);
                        endIndex = endIndex + endTag.Length;
                        html = html.Remove(startIndex, endIndex - startIndex);
                        // The span's contents are replaced by resource __54, and its own start and
                        // end tags are kept.
                        var section = startTag +
                                      Resources.MainWindow__cb4671091625c41c29b4412127711b5d2__54 +
                                      endTag;
                        html = html.Insert(startIndex, section);
                    }
                    catch {
                    }
                }
                // Writes the edited string back as UTF-8 without adding a byte order mark,
                // replacing the copied template in htmlFile.
                File.WriteAllBytes(htmlFile, new UTF8Encoding().GetBytes(html));
            }
            catch {
                // A bare throw keeps the original stack trace. Copy, read and write errors
                // therefore reach the caller unchanged.
                throw;
            }
        }
    }
}
