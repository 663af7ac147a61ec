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
                    // oldValue and str3 hold the start and end markers of the section being
                    // filled. The plain-notes part reassigns them, so no value carries over from
                    // the HTML part.
                    string oldValue = string.Empty;
                    string str3 = string.Empty;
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
                            oldValue = Strings.Get(0x7b8e);
                            str3 = Strings.Get(0x7bb7);
                            // The start marker is searched from the beginning, so only its first
                            // occurrence is used. If it is absent, IndexOf returns -1 and the next
                            // search, starting at -1, throws before text is changed.
                            int startIndex = text.IndexOf(oldValue, 0);
                            // Searching for the end marker from the start marker's position pairs
                            // the start with the first end marker at or after it.
                            int num2 = text.IndexOf(str3, startIndex);
                            // Adding the end marker's length moves num2 just past that marker. For
                            // example, with the start marker at 100 and an end marker of length 12
                            // found at 150, num2 becomes 162 and Remove takes 62 characters,
                            // indices 100 through 161.
                            num2 += str3.Length;
                            // Both markers and the content between them are removed, so the
                            // template's placeholder content there is replaced rather than added
                            // to.
                            text = text.Remove(startIndex, num2 - startIndex);
                            string str4 = string.Empty;
                            // The notes get two Replace passes that the single-line fields below
                            // do not get.
                            bodyHtml = bodyHtml.Replace(Strings.Get(0x7be4), Strings.Get(0x7be7));
                            bodyHtml = bodyHtml.Replace(Strings.Get(0x7b4b), Strings.Get(0x7bf0));
                            // The rebuilt block puts both markers back around the value, with a
                            // fixed piece after the start marker, so the markers are still in text
                            // after filling.
                            str4 = oldValue + Strings.Get(0x7bf9) + bodyHtml + str3;
                            // Inserting at startIndex puts the block exactly where the removed
                            // span began.
                            text = text.Insert(startIndex, str4);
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
                            oldValue = Strings.Get(0x7c26);
                            str3 = Strings.Get(0x7c59);
                            int num3 = text.IndexOf(oldValue, 0);
                            int num4 = text.IndexOf(str3, num3);
                            num4 += str3.Length;
                            text = text.Remove(num3, num4 - num3);
                            string str5 = string.Empty;
                            body = body.Replace(Strings.Get(0x7be4), Strings.Get(0x7be7));
                            body = body.Replace(Strings.Get(0x7b4b), Strings.Get(0x7bf0));
                            // The block has the same shape as the HTML notes: start marker, the
                            // shared fixed piece, the value, then the end marker.
                            str5 = oldValue + Strings.Get(0x7bf9) + body + str3;
                            text = text.Insert(num3, str5);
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
                    string str6 = contact.PhysicalAddresses.WorkAddress.City;
                    if (str6.Length > 0)
                    {
                        str6 = str6.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string str7 = Strings.Get(0x7c90);
                        string str8 = Strings.Get(0x7cc7);
                        // Each search starts at index 0 in text that earlier fields have already
                        // changed. If an earlier inserted value contains this field's marker text,
                        // that copy is found first, so field order matters when values can contain
                        // marker text.
                        int startIndex = text.IndexOf(str7, 0);
                        int num6 = text.IndexOf(str8, startIndex);
                        num6 += str8.Length;
                        text = text.Remove(startIndex, num6 - startIndex);
                        string str9 = string.Empty;
                        // The block keeps the same start marker, the fixed piece shared with the
                        // notes, and the same end marker, so the marker pair stays in place.
                        str9 = str7 + Strings.Get(0x7bf9) + str6 + str8;
                        text = text.Insert(startIndex, str9);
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
                        string str11 = Strings.Get(0x7d02);
                        string str12 = Strings.Get(0x7d3f);
                        int num7 = text.IndexOf(str11, 0);
                        int num8 = text.IndexOf(str12, num7);
                        num8 += str12.Length;
                        text = text.Remove(num7, num8 - num7);
                        string str13 = string.Empty;
                        str13 = str11 + Strings.Get(0x7bf9) + companyName + str12;
                        text = text.Insert(num7, str13);
                    }
                }
                catch
                {
                }
                try
                {
                    // Despite its name, countryCode holds the work address's Country value,
                    // inserted as it stands.
                    string countryCode = contact.PhysicalAddresses.WorkAddress.Country;
                    if (countryCode.Length > 0)
                    {
                        countryCode = countryCode.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string str15 = Strings.Get(0x7d80);
                        string str16 = Strings.Get(0x7dbd);
                        int num9 = text.IndexOf(str15, 0);
                        int num10 = text.IndexOf(str16, num9);
                        num10 += str16.Length;
                        text = text.Remove(num9, num10 - num9);
                        string str17 = string.Empty;
                        str17 = str15 + Strings.Get(0x7bf9) + countryCode + str16;
                        text = text.Insert(num9, str17);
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
                        string str19 = Strings.Get(0x7dfe);
                        string str20 = Strings.Get(0x7e33);
                        int num11 = text.IndexOf(str19, 0);
                        int num12 = text.IndexOf(str20, num11);
                        num12 += str20.Length;
                        text = text.Remove(num11, num12 - num11);
                        string str21 = string.Empty;
                        str21 = str19 + Strings.Get(0x7bf9) + faxNumber + str20;
                        text = text.Insert(num11, str21);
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
                        string str23 = Strings.Get(0x7e6c);
                        string str24 = Strings.Get(0x7ea7);
                        int num13 = text.IndexOf(str23, 0);
                        int num14 = text.IndexOf(str24, num13);
                        num14 += str24.Length;
                        text = text.Remove(num13, num14 - num13);
                        string str25 = string.Empty;
                        str25 = str23 + Strings.Get(0x7bf9) + departmentName + str24;
                        text = text.Insert(num13, str25);
                    }
                }
                catch
                {
                }
                try
                {
                    // The variable workMobileTelephone holds BusinessTelephoneNumber.
                    string workMobileTelephone = contact.Telephones.BusinessTelephoneNumber;
                    if (workMobileTelephone.Length > 0)
                    {
                        workMobileTelephone = workMobileTelephone.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string str27 = Strings.Get(0x7ee6);
                        string str28 = Strings.Get(0x7f1f);
                        int num15 = text.IndexOf(str27, 0);
                        int num16 = text.IndexOf(str28, num15);
                        num16 += str28.Length;
                        text = text.Remove(num15, num16 - num15);
                        string str29 = string.Empty;
                        str29 = str27 + Strings.Get(0x7bf9) + workMobileTelephone + str28;
                        text = text.Insert(num15, str29);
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
                        string str31 = Strings.Get(0x7f5c);
                        string str32 = Strings.Get(0x7f97);
                        int num17 = text.IndexOf(str31, 0);
                        int num18 = text.IndexOf(str32, num17);
                        num18 += str32.Length;
                        text = text.Remove(num17, num18 - num17);
                        string str33 = string.Empty;
                        str33 = str31 + Strings.Get(0x7bf9) + stateOrProvince + str32;
                        text = text.Insert(num17, str33);
                    }
                }
                catch
                {
                }
                try
                {
                    // aPIAddress holds the work address's Street value.
                    string aPIAddress = contact.PhysicalAddresses.WorkAddress.Street;
                    if (aPIAddress.Length > 0)
                    {
                        aPIAddress = aPIAddress.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string str35 = Strings.Get(0x7fd6);
                        string str36 = Strings.Get(0x801f);
                        int num19 = text.IndexOf(str35, 0);
                        int num20 = text.IndexOf(str36, num19);
                        num20 += str36.Length;
                        text = text.Remove(num19, num20 - num19);
                        string str37 = string.Empty;
                        str37 = str35 + Strings.Get(0x7bf9) + aPIAddress + str36;
                        text = text.Insert(num19, str37);
                    }
                }
                catch
                {
                }
                try
                {
                    // The job title from ProfessionalInfo.
                    string str38 = contact.ProfessionalInfo.Title;
                    if (str38.Length > 0)
                    {
                        str38 = str38.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string str39 = Strings.Get(0x806c);
                        string str40 = Strings.Get(0x80a5);
                        int num21 = text.IndexOf(str39, 0);
                        int num22 = text.IndexOf(str40, num21);
                        num22 += str40.Length;
                        text = text.Remove(num21, num22 - num21);
                        string str41 = string.Empty;
                        str41 = str39 + Strings.Get(0x7bf9) + str38 + str40;
                        text = text.Insert(num21, str41);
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
                        string str43 = Strings.Get(0x80e2);
                        string str44 = Strings.Get(0x8127);
                        int num23 = text.IndexOf(str43, 0);
                        int num24 = text.IndexOf(str44, num23);
                        num24 += str44.Length;
                        text = text.Remove(num23, num24 - num23);
                        // Unlike the other fields, this block does not begin with the start marker
                        // str43, so that marker is gone from text after filling. The address is
                        // placed between two copies of the same piece and followed by more fixed
                        // pieces.
                        string str45 = Strings.Get(0x8170) + Strings.Get(0x81e1) + Strings.Get(0x8236) + Strings.Get(0x7b48) + email1Address + Strings.Get(0x7b48) + Strings.Get(0x1);
                        // The block still ends with the end marker str44, as the other fields do.
                        str45 = str45 + Strings.Get(0x8273) + Strings.Get(0x82fb) + str44;
                        // Because the start marker is not restored, an e-mail address of a
                        // different length shifts later text but leaves the positions found by
                        // later fields correct, since each of them searches again from index 0.
                        text = text.Insert(num23, str45);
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
                        string str47 = Strings.Get(0x8328);
                        string str48 = Strings.Get(0x8359);
                        int num25 = text.IndexOf(str47, 0);
                        int num26 = text.IndexOf(str48, num25);
                        num26 += str48.Length;
                        text = text.Remove(num25, num26 - num25);
                        string str49 = string.Empty;
                        str49 = str47 + Strings.Get(0x7bf9) + givenName + str48;
                        text = text.Insert(num25, str49);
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
                        string str51 = Strings.Get(0x838e);
                        string str52 = Strings.Get(0x83bb);
                        int num27 = text.IndexOf(str51, 0);
                        int num28 = text.IndexOf(str52, num27);
                        num28 += str52.Length;
                        text = text.Remove(num27, num28 - num27);
                        string str53 = string.Empty;
                        str53 = str51 + Strings.Get(0x7bf9) + homeFaxNumber + str52;
                        text = text.Insert(num27, str53);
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
                        string str55 = Strings.Get(0x83ec);
                        string str56 = Strings.Get(0x841d);
                        int num29 = text.IndexOf(str55, 0);
                        int num30 = text.IndexOf(str56, num29);
                        num30 += str56.Length;
                        text = text.Remove(num29, num30 - num29);
                        string str57 = string.Empty;
                        str57 = str55 + Strings.Get(0x7bf9) + homeTelephoneNumber + str56;
                        text = text.Insert(num29, str57);
                    }
                }
                catch
                {
                }
                try
                {
                    // The surname is the last field filled; the write below uses text with every
                    // change made above.
                    string str58 = contact.NameInfo.Surname;
                    if (str58.Length > 0)
                    {
                        str58 = str58.Replace(Strings.Get(0x7b80), Strings.Get(0x7b83));
                        string str59 = Strings.Get(0x8452);
                        string str60 = Strings.Get(0x8481);
                        int num31 = text.IndexOf(str59, 0);
                        int num32 = text.IndexOf(str60, num31);
                        num32 += str60.Length;
                        text = text.Remove(num31, num32 - num31);
                        string str61 = string.Empty;
                        str61 = str59 + Strings.Get(0x7bf9) + str58 + str60;
                        text = text.Insert(num31, str61);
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
