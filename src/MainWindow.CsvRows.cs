/*
 * Flattens Aspose.Email MAPI messages, calendar items and contacts into single comma-separated
 * rows, and also builds random uppercase strings and appends lines to a plain-text log. Each
 * Get...CsvLine method builds its row by string concatenation. It wraps every value in double
 * quotes, doubling any quote inside it, and ends every field, including the last, with a comma,
 * so each row carries a trailing separator. Every property read sits in a try block whose catch
 * appends empty quoted fields, so an unreadable property leaves a blank column instead of
 * aborting the row. The methods share no state except the random source and the log folder
 * prefix, both members of the form.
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
        /// Returns six fields in order: delivery time, subject, body, sender address, To display
        /// line and Cc display line. A null string property concatenates as empty text. A null
        /// value that a Replace call dereferences throws and falls into the catch instead. Both
        /// cases produce an empty quoted column.
        /// </summary>
        private string GetMessageCsvLine(MapiMessage message)
        {
            string result = string.Empty;

            {

                string quote = "\"";
                string separator = ",";

                try
                {
                    // The DateTime becomes text through concatenation, so it uses the current
                    // culture's default date and time format rather than a fixed pattern.
                    DateTime date2 = (message.DeliveryTime);
                    result += quote + date2 + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                try
                {
                    result += quote + message.Subject?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                try
                {
                    string Body = message.Body;
                    // Only carriage returns are stripped here. Line feeds stay in the body, so a
                    // multi-line body remains one quoted field that spans several physical lines.
                    Body = Body.Replace("\r", "");
                    // Bodies longer than 32500 characters are cut to their first 32500. For
                    // example, a 40000-character body keeps characters 0 to 32499, because Remove
                    // with a single index drops everything from that position on.
                    if (Body.Length > 32500)
                    {
                        Body = Body.Remove(32500);
                    }
                    // Embedded quotes are doubled after the cut, so no pair is split.
                    Body = Body.Replace(quote, quote + quote);
                    result += quote + Body + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                try
                {
                    string SenderEmailAddress = message.SenderEmailAddress;
                    // Removing every carriage return first and then turning each line feed into
                    // Environment.NewLine normalizes mixed breaks. For example, "a\r\nb" becomes
                    // "a\nb" and then "a" + NewLine + "b", without doubling the carriage return.
                    SenderEmailAddress = SenderEmailAddress.Replace("\r", "");
                    SenderEmailAddress = SenderEmailAddress.Replace("\n", System.Environment.NewLine);
                    SenderEmailAddress = SenderEmailAddress.Replace(quote, quote + quote);
                    result += quote + SenderEmailAddress + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                try
                {
                    string DisplayTo = message.DisplayTo;
                    DisplayTo = DisplayTo.Replace("\r", "");
                    DisplayTo = DisplayTo.Replace("\n", System.Environment.NewLine);
                    DisplayTo = DisplayTo.Replace(quote, quote + quote);
                    result += quote + DisplayTo + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                try
                {
                    string DisplayCc = message.DisplayCc;
                    DisplayCc = DisplayCc.Replace("\r", "");
                    DisplayCc = DisplayCc.Replace("\n", System.Environment.NewLine);
                    DisplayCc = DisplayCc.Replace(quote, quote + quote);
                    result += quote + DisplayCc + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
            }

            return result;
        }
        /// <summary>
        /// Builds a twelve-column row: subject, start, end, all-day flag, reminder Yes/No, reminder
        /// file, two empty columns, billing, first category, location and mileage. Column positions
        /// are fixed, so the catches and bare separators must stay in step with any column that is
        /// added or removed.
        /// </summary>
        private string GetCalendarCsvLine(MapiCalendar calendar)
        {
            string result = string.Empty;

            {

                string quote = "\"";
                string separator = ",";

                try
                {
                    result += quote + calendar.Subject?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                
                try
                {
                    // Convert.ToDateTime runs on whatever the property returns. If the read or the
                    // conversion throws, the column is left empty.
                    DateTime date2 = Convert.ToDateTime(calendar.StartDate);
                    result += quote + date2 + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                try
                {
                    DateTime date2 = Convert.ToDateTime(calendar.EndDate);
                    result += quote + date2 + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                try
                {
                    bool isAllDay = calendar.IsAllDay;
                    // A bool concatenates as True or False, unlike the reminder column below,
                    // which is written as Yes or No.
                    result += quote + isAllDay + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                try
                {
                    bool ReminderSet = calendar.ReminderSet;
                    if (ReminderSet)
                    {
                        result += quote + "Yes" + quote + separator;
                    }
                    else
                    {
                        result += quote + "No" + quote + separator;
                    }
                }
                catch
                {
                    result += quote + quote + separator;
                }
                try
                {
                    String ReminderFileParameter = calendar.ReminderFileParameter;
                    result += quote + ReminderFileParameter?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                // Two bare separators add two empty, unquoted columns between the reminder file
                // and billing fields, which keeps the later columns at their positions.
                result += separator;
                result += separator;
                try
                {
                    String Billing = calendar.Billing;
                    result += quote + Billing?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                try
                {
                    String[] Categories = calendar.Categories;
                    // Only the first category is written. An empty array throws
                    // IndexOutOfRangeException and a null array throws NullReferenceException;
                    // either one lands in the catch and gives an empty column.
                    result += quote + Categories[0]?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                try
                {
                    String Location = calendar.Location;
                    result += quote + Location?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                try
                {
                    String Mileage = calendar.Mileage;
                    result += quote + Mileage?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
            }

            return result;
        }
        /// <summary>
        /// Builds length characters, each drawn independently through the shared generator. A
        /// length of 0 yields an empty string.
        /// </summary>
        private string GetRandomString(int length)
        {
            StringBuilder builder = new StringBuilder();

            // Scaling NextDouble by 26 and adding 65 gives character codes 65 ('A') through 90
            // ('Z') while NextDouble stays in [0, 1). For example, 0.5 gives Floor(13 + 65) = 78,
            // which is 'N'.
            for (int i = 0; i < length; i++)
            {
                //26 letters in the alfabet
                char ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * myrandom.NextDouble() + 65)));
                builder.Append(ch);
            }
            return builder.ToString().ToUpper();
        }
        /// <summary>
        /// Produces a long fixed-layout contact row in which only some positions hold data: name
        /// parts, company details, work and home addresses, business fax and phone, home and mobile
        /// phones, first e-mail, gender and notes. The remaining positions are bare separators
        /// (empty unquoted columns) or explicit empty quoted fields. Their count fixes where each
        /// populated column falls.
        /// </summary>
        private string GetContactCsvLine(MapiContact contact)
        {
            string result = string.Empty;

            {

                string quote = "\"";
                string separator = ",";

                // The five name parts share one try. The catch appends five empty fields, so when
                // NameInfo itself is missing the row still gains five columns before the company
                // block.
                try
                {
                    result += quote + contact.NameInfo.DisplayNamePrefix?.Replace(quote, quote + quote) + quote + separator;
                    result += quote + contact.NameInfo.GivenName?.Replace(quote, quote + quote) + quote + separator;
                    result += quote + contact.NameInfo.MiddleName?.Replace(quote, quote + quote) + quote + separator;
                    result += quote + contact.NameInfo.Surname?.Replace(quote, quote + quote) + quote + separator;
                    result += quote + contact.NameInfo.Generation?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                    result += quote + quote + separator;
                    result += quote + quote + separator;
                    result += quote + quote + separator;
                    result += quote + quote + separator;
                }
                try
                {
                    result += quote + contact.ProfessionalInfo.CompanyName?.Replace(quote, quote + quote) + quote + separator;
                    result += quote + contact.ProfessionalInfo.DepartmentName?.Replace(quote, quote + quote) + quote + separator;
                    result += quote + contact.ProfessionalInfo.Title?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                    result += quote + quote + separator;
                    result += quote + quote + separator;
                }
                try
                {
                    result += quote + contact.PhysicalAddresses.WorkAddress.Street?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                // The two bare separators after each street leave two empty columns before the
                // city, state, postal code and country group.
                result += separator;
                result += separator;
                try
                {
                    result += quote + contact.PhysicalAddresses.WorkAddress.City?.Replace(quote, quote + quote) + quote + separator;
                    result += quote + contact.PhysicalAddresses.WorkAddress.StateOrProvince?.Replace(quote, quote + quote) + quote + separator;
                    result += quote + contact.PhysicalAddresses.WorkAddress.PostalCode?.Replace(quote, quote + quote) + quote + separator;
                    result += quote + contact.PhysicalAddresses.WorkAddress.Country?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                    result += quote + quote + separator;
                    result += quote + quote + separator;
                    result += quote + quote + separator;
                }
                try
                {
                    result += quote + contact.PhysicalAddresses.HomeAddress.Street?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                result += separator;
                result += separator;
                try
                {
                    result += quote + contact.PhysicalAddresses.HomeAddress.City?.Replace(quote, quote + quote) + quote + separator;
                    result += quote + contact.PhysicalAddresses.HomeAddress.StateOrProvince?.Replace(quote, quote + quote) + quote + separator;
                    result += quote + contact.PhysicalAddresses.HomeAddress.PostalCode?.Replace(quote, quote + quote) + quote + separator;
                    result += quote + contact.PhysicalAddresses.HomeAddress.Country?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                    result += quote + quote + separator;
                    result += quote + quote + separator;
                    result += quote + quote + separator;
                }
                // Eight empty columns separate the home address block from the business fax and
                // phone pair.
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                try
                {
                    result += quote + contact.ElectronicAddresses.BusinessFax.FaxNumber?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                try
                {
                    result += quote + contact.Telephones.BusinessTelephoneNumber?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                try
                {
                    result += quote + contact.Telephones.HomeTelephoneNumber?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                result += separator;
                result += separator;
                try
                {
                    result += quote + contact.Telephones.MobileTelephoneNumber?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                // Explicit empty quoted fields here and at later positions hold their places as ""
                // rather than as nothing. Both forms read as an empty column.
                result += quote + "" + quote + separator;
                result += quote + "" + quote + separator;
                result += separator;
                result += separator;
                result += quote + "" + quote + separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                try
                {
                    result += quote + contact.ElectronicAddresses.Email1.EmailAddress?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                result += quote + "" + quote + separator;
                result += quote + "" + quote + separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                try
                {
                    // Gender is concatenated through its ToString form, so the text written is
                    // whatever that value prints as.
                    result += quote + contact.PersonalInfo.Gender + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                result += separator;
                try
                {
                    // Notes form the last column. Like every other field it is followed by a
                    // comma, so the row ends with one.
                    result += quote + contact.PersonalInfo.Notes?.Replace(quote, quote + quote) + quote + separator;
                }
                catch
                {
                    result += quote + quote + separator;
                }
            }

            return result;
        }

        /// <summary>
        /// Appends one line to CBWriter.txt and creates the file on first use. The path joins
        /// LogPath and the file name directly, so that value must already
        /// end with a directory separator for the log to land inside that folder. Any failure is
        /// swallowed, so logging never throws to the caller.
        /// </summary>
        private void WriteLog(string text)
        {
            try
            {
                FileStream myCBwriter = null;
                FileInfo CBwriter;
                string path = LogPath + @"CBWriter.txt";
                CBwriter = new FileInfo(path);
                // Create makes a new empty file. FileMode.Append opens an existing file positioned
                // at its end, so earlier lines are kept.
                if (!CBwriter.Exists)
                {
                    myCBwriter = CBwriter.Create();
                }
                else
                {
                    myCBwriter = new FileStream(path, FileMode.Append);
                }
                StreamWriter sw = new StreamWriter(myCBwriter);
                sw.WriteLine(text);
                // Closing the StreamWriter flushes the text and also closes the underlying
                // FileStream, which releases the file before the next call reopens it.
                sw.Close();
            }
            catch
            {
            }
        }
    }
}
