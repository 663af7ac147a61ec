/*
 * Fills an HTML template with one contact's details and writes the result to an output file,
 * counting each contact written. The template is read again on every call from a path built on the
 * field systemPath, so changes made for one contact never carry over to the
 * next. Each detail is placed by finding a start and end marker in the text, cutting out both
 * markers and everything between them, and inserting a rebuilt block at the same position. Every
 * field has its own try block, so a missing value or marker skips only that field. The counter
 * contactsWrittenCount rises only after a successful write.
 */
using Aspose.Email.Mapi;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TelraNix
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// The outputFile is created on the first call and appended to on later ones. Calling this
        /// repeatedly with the same path therefore gives one file holding one filled template per
        /// contact, in call order. Nothing is returned and every failure is swallowed, so a caller
        /// can only learn whether the contact was written by comparing the counter before and after
        /// the call.
        /// </summary>
        private void AppendContactAsHtml(MapiContact contact, string outputFile)
        {
            // Any failure outside the per-field blocks, such as a missing or unreadable template,
            // lands in the final empty catch. Nothing is then written and the counter stays
            // unchanged.
            try
            {
                // The template path is the field systemPath followed by two
                // more pieces, joined by plain concatenation rather than Path.Combine, so no
                // separator is added between them.
                string path = this.systemPath + Strings.Get(0x1889) + Strings.Get(0x7b65);
                byte[] buffer = File.ReadAllBytes(path);
                // GetString keeps a leading byte order mark as a U+FEFF character in text, so it is
                // trimmed: no copy written or appended later carries that character.
                string text = Encoding.UTF8.GetString(buffer).TrimStart('\uFEFF');
                // The HTML notes and the plain notes share this try. An exception in the HTML
                // part, such as a missing marker, also skips the plain-notes part, whose inner try
                // only guards its own steps.
                try
                {
                    // The markers of the section being filled. The plain-notes part reassigns them,
                    // so no value carries over from the HTML part.
                    string startMarker = string.Empty;
                    string endMarker = string.Empty;
                    // The HTML notes are used only when the body type is HTML. For other contacts
                    // that section of the template keeps its original content.
                    if (contact.BodyType == BodyContentType.Html)
                    {
                        string bodyHtml = contact.BodyHtml;
                        // A null BodyHtml throws here and, because the try is shared, the
                        // plain-notes section is skipped as well. An empty value leaves the
                        // section untouched.
                        if (bodyHtml.Length > 0)
                        {
                            // Every value inserted below first goes through this same Replace
                            // pair.
                            bodyHtml = bodyHtml.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                            startMarker = Strings.Get(0x7b8e);
                            endMarker = Strings.Get(0x7bb7);
                            // The start marker is searched from the beginning, so only its first
                            // occurrence is used. If it is absent, IndexOf returns -1 and the next
                            // search, starting at -1, throws before text is changed.
                            int startIndex = text.IndexOf(startMarker, 0);
                            // Searching for the end marker from the start marker's position pairs
                            // the start with the first end marker at or after it.
                            int endIndex = text.IndexOf(endMarker, startIndex);
                            // Adding the end marker's length moves endIndex just past that marker. For
                            // example, with the start marker at 100 and an end marker of length 12
                            // found at 150, endIndex becomes 162 and Remove takes 62 characters,
                            // indices 100 through 161.
                            endIndex += endMarker.Length;
                            // Both markers and the content between them are removed, so the
                            // template's placeholder content there is replaced rather than added
                            // to.
                            text = text.Remove(startIndex, endIndex - startIndex);
                            string block = string.Empty;
                            // The notes get two Replace passes that the single-line fields below
                            // do not get.
                            bodyHtml = bodyHtml.Replace(Strings.Get(0x7be4), Strings.Get(0x7be7));
                            bodyHtml = bodyHtml.Replace(Strings.Get(0x7b4b), Strings.Get(0x7bf0));
                            // The rebuilt block puts both markers back around the value, with a
                            // fixed piece after the start marker, so the markers are still in text
                            // after filling.
                            block = startMarker + Strings.Get(0x7bf9) + bodyHtml + endMarker;
                            // Inserting at startIndex puts the block exactly where the removed
                            // span began.
                            text = text.Insert(startIndex, block);
                        }
                    }
                    // This uses the same remove-and-insert steps as the HTML notes, on a separate
                    // section of the template with its own markers.
                    try
                    {
                        // The plain body is filled whatever the body type is, so an HTML contact
                        // gets both sections filled when both values are non-empty.
                        string body = contact.Body;
                        if (body.Length > 0)
                        {
                            body = body.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                            startMarker = Strings.Get(0x7c26);
                            endMarker = Strings.Get(0x7c59);
                            int startIndex = text.IndexOf(startMarker, 0);
                            int endIndex = text.IndexOf(endMarker, startIndex);
                            endIndex += endMarker.Length;
                            text = text.Remove(startIndex, endIndex - startIndex);
                            string block = string.Empty;
                            body = body.Replace(Strings.Get(0x7be4), Strings.Get(0x7be7));
                            body = body.Replace(Strings.Get(0x7b4b), Strings.Get(0x7bf0));
                            // The block has the same shape as the HTML notes: start marker, the
                            // shared fixed piece, the value, then the end marker.
                            block = startMarker + Strings.Get(0x7bf9) + body + endMarker;
                            text = text.Insert(startIndex, block);
                        }
                    }
                    catch
                    {
                    }
                }
                catch
                {
                }
                // The remaining fields all follow one pattern: read the value, skip it when empty,
                // apply the shared Replace pair, find the marker pair, cut the span, then insert
                // start marker, fixed piece, value and end marker. A null value or a null object
                // along the property chain throws, and the empty catch skips only that field.
                try
                {
                    // If PhysicalAddresses or WorkAddress is null, reading City throws and the
                    // city section keeps its template content.
                    string city = contact.PhysicalAddresses.WorkAddress.City;
                    if (city.Length > 0)
                    {
                        city = city.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string startMarker = Strings.Get(0x7c90);
                        string endMarker = Strings.Get(0x7cc7);
                        // Each search starts at index 0 in text that earlier fields have already
                        // changed. If an earlier inserted value contains this field's marker text,
                        // that copy is found first, so field order matters when values can contain
                        // marker text.
                        int startIndex = text.IndexOf(startMarker, 0);
                        int endIndex = text.IndexOf(endMarker, startIndex);
                        endIndex += endMarker.Length;
                        text = text.Remove(startIndex, endIndex - startIndex);
                        // The block keeps the same start marker, the fixed piece shared with the
                        // notes, and the same end marker, so the marker pair stays in place.
                        string block = startMarker + Strings.Get(0x7bf9) + city + endMarker;
                        text = text.Insert(startIndex, block);
                    }
                }
                catch
                {
                }
                try
                {
                    // A null ProfessionalInfo or CompanyName throws here or at Length. The
                    // exception is swallowed and the company section stays as it is in the
                    // template.
                    string companyName = contact.ProfessionalInfo.CompanyName;
                    if (companyName.Length > 0)
                    {
                        companyName = companyName.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string startMarker = Strings.Get(0x7d02);
                        string endMarker = Strings.Get(0x7d3f);
                        int startIndex = text.IndexOf(startMarker, 0);
                        int endIndex = text.IndexOf(endMarker, startIndex);
                        endIndex += endMarker.Length;
                        text = text.Remove(startIndex, endIndex - startIndex);
                        string block = startMarker + Strings.Get(0x7bf9) + companyName + endMarker;
                        text = text.Insert(startIndex, block);
                    }
                }
                catch
                {
                }
                try
                {
                    string country = contact.PhysicalAddresses.WorkAddress.Country;
                    if (country.Length > 0)
                    {
                        country = country.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string startMarker = Strings.Get(0x7d80);
                        string endMarker = Strings.Get(0x7dbd);
                        int startIndex = text.IndexOf(startMarker, 0);
                        int endIndex = text.IndexOf(endMarker, startIndex);
                        endIndex += endMarker.Length;
                        text = text.Remove(startIndex, endIndex - startIndex);
                        string block = startMarker + Strings.Get(0x7bf9) + country + endMarker;
                        text = text.Insert(startIndex, block);
                    }
                }
                catch
                {
                }
                try
                {
                    // This reads the business fax number. If BusinessFax is null, the field is
                    // skipped.
                    string faxNumber = contact.ElectronicAddresses.BusinessFax.FaxNumber;
                    if (faxNumber.Length > 0)
                    {
                        faxNumber = faxNumber.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string startMarker = Strings.Get(0x7dfe);
                        string endMarker = Strings.Get(0x7e33);
                        int startIndex = text.IndexOf(startMarker, 0);
                        int endIndex = text.IndexOf(endMarker, startIndex);
                        endIndex += endMarker.Length;
                        text = text.Remove(startIndex, endIndex - startIndex);
                        string block = startMarker + Strings.Get(0x7bf9) + faxNumber + endMarker;
                        text = text.Insert(startIndex, block);
                    }
                }
                catch
                {
                }
                try
                {
                    // The department name from ProfessionalInfo is handled the same way as the
                    // company name.
                    string departmentName = contact.ProfessionalInfo.DepartmentName;
                    if (departmentName.Length > 0)
                    {
                        departmentName = departmentName.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string startMarker = Strings.Get(0x7e6c);
                        string endMarker = Strings.Get(0x7ea7);
                        int startIndex = text.IndexOf(startMarker, 0);
                        int endIndex = text.IndexOf(endMarker, startIndex);
                        endIndex += endMarker.Length;
                        text = text.Remove(startIndex, endIndex - startIndex);
                        string block = startMarker + Strings.Get(0x7bf9) + departmentName + endMarker;
                        text = text.Insert(startIndex, block);
                    }
                }
                catch
                {
                }
                try
                {
                    string businessTelephone = contact.Telephones.BusinessTelephoneNumber;
                    if (businessTelephone.Length > 0)
                    {
                        businessTelephone = businessTelephone.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string startMarker = Strings.Get(0x7ee6);
                        string endMarker = Strings.Get(0x7f1f);
                        int startIndex = text.IndexOf(startMarker, 0);
                        int endIndex = text.IndexOf(endMarker, startIndex);
                        endIndex += endMarker.Length;
                        text = text.Remove(startIndex, endIndex - startIndex);
                        string block = startMarker + Strings.Get(0x7bf9) + businessTelephone + endMarker;
                        text = text.Insert(startIndex, block);
                    }
                }
                catch
                {
                }
                try
                {
                    // State or province of the work address; a null in the chain skips it, as with
                    // the other WorkAddress fields.
                    string stateOrProvince = contact.PhysicalAddresses.WorkAddress.StateOrProvince;
                    if (stateOrProvince.Length > 0)
                    {
                        stateOrProvince = stateOrProvince.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string startMarker = Strings.Get(0x7f5c);
                        string endMarker = Strings.Get(0x7f97);
                        int startIndex = text.IndexOf(startMarker, 0);
                        int endIndex = text.IndexOf(endMarker, startIndex);
                        endIndex += endMarker.Length;
                        text = text.Remove(startIndex, endIndex - startIndex);
                        string block = startMarker + Strings.Get(0x7bf9) + stateOrProvince + endMarker;
                        text = text.Insert(startIndex, block);
                    }
                }
                catch
                {
                }
                try
                {
                    string street = contact.PhysicalAddresses.WorkAddress.Street;
                    if (street.Length > 0)
                    {
                        street = street.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string startMarker = Strings.Get(0x7fd6);
                        string endMarker = Strings.Get(0x801f);
                        int startIndex = text.IndexOf(startMarker, 0);
                        int endIndex = text.IndexOf(endMarker, startIndex);
                        endIndex += endMarker.Length;
                        text = text.Remove(startIndex, endIndex - startIndex);
                        string block = startMarker + Strings.Get(0x7bf9) + street + endMarker;
                        text = text.Insert(startIndex, block);
                    }
                }
                catch
                {
                }
                try
                {
                    // The job title from ProfessionalInfo.
                    string title = contact.ProfessionalInfo.Title;
                    if (title.Length > 0)
                    {
                        title = title.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string startMarker = Strings.Get(0x806c);
                        string endMarker = Strings.Get(0x80a5);
                        int startIndex = text.IndexOf(startMarker, 0);
                        int endIndex = text.IndexOf(endMarker, startIndex);
                        endIndex += endMarker.Length;
                        text = text.Remove(startIndex, endIndex - startIndex);
                        string block = startMarker + Strings.Get(0x7bf9) + title + endMarker;
                        text = text.Insert(startIndex, block);
                    }
                }
                catch
                {
                }
                try
                {
                    // Only Email1 is read; the other e-mail entries are not exported here.
                    string email1Address = contact.ElectronicAddresses.Email1.EmailAddress;
                    if (email1Address.Length > 0)
                    {
                        email1Address = email1Address.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string startMarker = Strings.Get(0x80e2);
                        string endMarker = Strings.Get(0x8127);
                        int startIndex = text.IndexOf(startMarker, 0);
                        int endIndex = text.IndexOf(endMarker, startIndex);
                        endIndex += endMarker.Length;
                        text = text.Remove(startIndex, endIndex - startIndex);
                        // Unlike the other fields, this block does not begin with the start marker
                        // startMarker, so that marker is gone from text after filling. The address is
                        // placed between two copies of the same piece and followed by more fixed
                        // pieces.
                        string block = Strings.Get(0x8170) + Strings.Get(0x81e1) + Strings.Get(0x8236) + Strings.Get(0x7b48) + email1Address + Strings.Get(0x7b48) + Strings.Get(0x1);
                        // The block still ends with the end marker endMarker, as the other fields do.
                        block = block + Strings.Get(0x8273) + Strings.Get(0x82fb) + endMarker;
                        // Because the start marker is not restored, an e-mail address of a
                        // different length shifts later text but leaves the positions found by
                        // later fields correct, since each of them searches again from index 0.
                        text = text.Insert(startIndex, block);
                    }
                }
                catch
                {
                }
                try
                {
                    // The given name comes from NameInfo. A null NameInfo skips both this field
                    // and the surname, each in its own catch.
                    string givenName = contact.NameInfo.GivenName;
                    if (givenName.Length > 0)
                    {
                        givenName = givenName.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string startMarker = Strings.Get(0x8328);
                        string endMarker = Strings.Get(0x8359);
                        int startIndex = text.IndexOf(startMarker, 0);
                        int endIndex = text.IndexOf(endMarker, startIndex);
                        endIndex += endMarker.Length;
                        text = text.Remove(startIndex, endIndex - startIndex);
                        string block = startMarker + Strings.Get(0x7bf9) + givenName + endMarker;
                        text = text.Insert(startIndex, block);
                    }
                }
                catch
                {
                }
                try
                {
                    // The home fax number follows the same steps as the business fax.
                    string homeFaxNumber = contact.ElectronicAddresses.HomeFax.FaxNumber;
                    if (homeFaxNumber.Length > 0)
                    {
                        homeFaxNumber = homeFaxNumber.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string startMarker = Strings.Get(0x838e);
                        string endMarker = Strings.Get(0x83bb);
                        int startIndex = text.IndexOf(startMarker, 0);
                        int endIndex = text.IndexOf(endMarker, startIndex);
                        endIndex += endMarker.Length;
                        text = text.Remove(startIndex, endIndex - startIndex);
                        string block = startMarker + Strings.Get(0x7bf9) + homeFaxNumber + endMarker;
                        text = text.Insert(startIndex, block);
                    }
                }
                catch
                {
                }
                try
                {
                    // The home telephone number, from the same Telephones object as the business
                    // number.
                    string homeTelephoneNumber = contact.Telephones.HomeTelephoneNumber;
                    if (homeTelephoneNumber.Length > 0)
                    {
                        homeTelephoneNumber = homeTelephoneNumber.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string startMarker = Strings.Get(0x83ec);
                        string endMarker = Strings.Get(0x841d);
                        int startIndex = text.IndexOf(startMarker, 0);
                        int endIndex = text.IndexOf(endMarker, startIndex);
                        endIndex += endMarker.Length;
                        text = text.Remove(startIndex, endIndex - startIndex);
                        string block = startMarker + Strings.Get(0x7bf9) + homeTelephoneNumber + endMarker;
                        text = text.Insert(startIndex, block);
                    }
                }
                catch
                {
                }
                try
                {
                    // The surname is the last field filled; the write below uses text with every
                    // change made above.
                    string surname = contact.NameInfo.Surname;
                    if (surname.Length > 0)
                    {
                        surname = surname.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string startMarker = Strings.Get(0x8452);
                        string endMarker = Strings.Get(0x8481);
                        int startIndex = text.IndexOf(startMarker, 0);
                        int endIndex = text.IndexOf(endMarker, startIndex);
                        endIndex += endMarker.Length;
                        text = text.Remove(startIndex, endIndex - startIndex);
                        string block = startMarker + Strings.Get(0x7bf9) + surname + endMarker;
                        text = text.Insert(startIndex, block);
                    }
                }
                catch
                {
                }
                // The write has its own try, so a failure here, such as an output file that cannot
                // be opened, skips the counter increment and this contact's filled text is not
                // kept.
                try
                {
                    // File existence decides between appending and creating. The first contact
                    // creates the file and later ones are added to its end, with nothing between
                    // copies except what the template text itself holds.
                    if (File.Exists(outputFile))
                    {
                        // AppendAllText writes UTF-8 without a byte order mark, the same encoding
                        // used when the file is created.
                        File.AppendAllText(outputFile, text);
                        // The counter is raised only after the append returns, so it counts
                        // contacts actually written.
                        this.contactsWrittenCount++;
                    }
                    else
                    {
                        // Encoding.UTF8.GetBytes adds no byte order mark of its own, so the new
                        // file holds exactly the encoded text.
                        File.WriteAllBytes(outputFile, Encoding.UTF8.GetBytes(text));
                        // Both branches raise the same counter, so it does not tell apart the
                        // contact that created the file from the ones appended later.
                        this.contactsWrittenCount++;
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }
        }
    }
}
