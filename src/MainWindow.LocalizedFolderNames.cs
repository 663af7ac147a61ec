/*
 * Translates a mail folder name between the default folder names of seven interface languages and
 * one set of standard names, so folders are recognised whatever language produced them. One
 * method, MapLocalizedFolderName, works in two passes inside the branch chosen by the form's
 * languageIndex. The first pass rewrites the caller's folder name to a standard name when it ends
 * with that language's localized name. The second pass looks for a standard name at the end of the
 * possibly rewritten folder name and returns the localized name that matches it. Every name is
 * fetched through Strings.Get by numeric id, and the standard-name ids are the same in all seven
 * branches.
 */
using System;
using System.Windows.Forms;
namespace TelraNix
{
    public partial class MainWindow : Form
    {

      

 /// <summary>
 /// Works on the caller's variable through ref and also returns a value, so a caller gets two
 /// results from one call: folderName may come back replaced by a standard name, and the return
 /// value is the localized name for the current languageIndex. When no branch or suffix matches,
 /// folderName is unchanged and the result is empty. If languageIndex is outside 0 to 6, folderName
 /// is never read, so even null comes back as an empty result without an exception. Inside any of
 /// the seven branches, a null folderName throws on its first EndsWith call.
 /// </summary>
 private string MapLocalizedFolderName(ref string folderName)
      {
         // Stays empty unless the second pass of the selected language branch finds a
         // standard-name suffix, so an empty string is the "no match" result callers receive.
         string localizedName = string.Empty;
         // Each languageIndex value from 0 to 6 has its own branch with the same nine-entry
         // layout. Only the localized ids change, while the standard ids 30886, 25961, 30913,
         // 30926, 30939, 30960, 30977, 31005 and 31033 stay in the same order.
         if (languageIndex == 0)
         {
            // First pass: the else-if chain stops at the first localized suffix that matches, so
            // if one localized name ends with another, the entry listed earlier wins.
            // EndsWith(string) without a StringComparison argument compares with current-culture
            // rules and is case-sensitive.
            if (folderName.EndsWith(Strings.Get(29989)))
            {
               // Replaces the whole name, not just the suffix, so any path or prefix in front of
               // the matched localized name is lost from the caller's variable.
               folderName = Strings.Get(30886);
            }
            else if (folderName.EndsWith(Strings.Get(30024)))
            {
               folderName = Strings.Get(25961);
            }
            else if (folderName.EndsWith(Strings.Get(30045)))
            {
               folderName = Strings.Get(30913);
            }
            else if (folderName.EndsWith(Strings.Get(30068)))
            {
               folderName = Strings.Get(30926);
            }
            else if (folderName.EndsWith(Strings.Get(30087)))
            {
               folderName = Strings.Get(30939);
            }
            else if (folderName.EndsWith(Strings.Get(30131)))
            {
               folderName = Strings.Get(30960);
            }
            else if (folderName.EndsWith(Strings.Get(30118)))
            {
               folderName = Strings.Get(30977);
            }
            else if (folderName.EndsWith(Strings.Get(30994)))
            {
               folderName = Strings.Get(31005);
            }
            else if (folderName.EndsWith(Strings.Get(31016)))
            {
               folderName = Strings.Get(31033);
            }
            // Second pass runs after the first on purpose. A name that was just rewritten to a
            // standard name can map straight back to its localized counterpart, while a name that
            // already ended in a standard name reaches here unchanged. Only the folder name is
            // lowered, using the current culture, and the standard strings are used as fetched, so
            // a match depends on how those strings are cased.
            if (folderName.ToLower().EndsWith(Strings.Get(30886)))
            {
               // Example: with languageIndex 0, a name ending in Strings.Get(29989) becomes
               // Strings.Get(30886) in the first pass. If that value passes this lowered suffix
               // test, the method returns Strings.Get(29989), the same localized id it started
               // from.
               localizedName = Strings.Get(29989);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(25961)))
            {
               localizedName = Strings.Get(30024);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30913)))
            {
               localizedName = Strings.Get(30045);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30926)))
            {
               localizedName = Strings.Get(30068);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30939)) || folderName.ToLower().EndsWith(Strings.Get(31044)))
            {
               // This fifth entry is the only one that accepts two standard-side suffixes, id
               // 30939 or id 31044, and both map to the same localized name. The first pass never
               // writes 31044, so only a name that already ended with it reaches this alternative.
               localizedName = Strings.Get(30087);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30960)))
            {
               localizedName = Strings.Get(30131);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30977)))
            {
               localizedName = Strings.Get(30118);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(31005)))
            {
               localizedName = Strings.Get(30994);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(31033)))
            {
               localizedName = Strings.Get(31016);
            }
         }
         else if (languageIndex == 1)
         {
            // Same two-pass layout as branch 0, using this language's own localized ids for the
            // first-pass suffix tests and the second-pass results.
            if (folderName.EndsWith(Strings.Get(30162)))
            {
               folderName = Strings.Get(30886);
            }
            else if (folderName.EndsWith(Strings.Get(30199)))
            {
               folderName = Strings.Get(25961);
            }
            else if (folderName.EndsWith(Strings.Get(30236)))
            {
               folderName = Strings.Get(30913);
            }
            else if (folderName.EndsWith(Strings.Get(30263)))
            {
               folderName = Strings.Get(30926);
            }
            else if (folderName.EndsWith(Strings.Get(31053)))
            {
               folderName = Strings.Get(30939);
            }
            else if (folderName.EndsWith(Strings.Get(30305)))
            {
               folderName = Strings.Get(30960);
            }
            else if (folderName.EndsWith(Strings.Get(30284)))
            {
               folderName = Strings.Get(30977);
            }
            else if (folderName.EndsWith(Strings.Get(31086)))
            {
               folderName = Strings.Get(31005);
            }
            else if (folderName.EndsWith(Strings.Get(31099)))
            {
               folderName = Strings.Get(31033);
            }
            // Second pass for branch 1: the first standard suffix that matches decides the result,
            // following the same order of standard ids as every other branch.
            if (folderName.ToLower().EndsWith(Strings.Get(30886)))
            {
               localizedName = Strings.Get(30162);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(25961)))
            {
               localizedName = Strings.Get(30199);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30913)))
            {
               localizedName = Strings.Get(30236);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30926)))
            {
               localizedName = Strings.Get(30263);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30939)) || folderName.ToLower().EndsWith(Strings.Get(31044)))
            {
               // Returns id 31053, the same id the first pass checked for the fifth entry, which
               // keeps both directions consistent for this language.
               localizedName = Strings.Get(31053);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30960)))
            {
               localizedName = Strings.Get(30305);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30977)))
            {
               localizedName = Strings.Get(30284);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(31005)))
            {
               localizedName = Strings.Get(31086);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(31033)))
            {
               localizedName = Strings.Get(31099);
            }
         }
         else if (languageIndex == 2)
         {
            // Branch 2 follows the same layout. Its seventh localized id, 30420, also appears in
            // branches 4 and 5, so that name maps to the same standard id 30977 in all three
            // languages.
            if (folderName.EndsWith(Strings.Get(31110)))
            {
               folderName = Strings.Get(30886);
            }
            else if (folderName.EndsWith(Strings.Get(30357)))
            {
               folderName = Strings.Get(25961);
            }
            else if (folderName.EndsWith(Strings.Get(30380)))
            {
               folderName = Strings.Get(30913);
            }
            else if (folderName.EndsWith(Strings.Get(30403)))
            {
               folderName = Strings.Get(30926);
            }
            else if (folderName.EndsWith(Strings.Get(31147)))
            {
               folderName = Strings.Get(30939);
            }
            else if (folderName.EndsWith(Strings.Get(30437)))
            {
               folderName = Strings.Get(30960);
            }
            else if (folderName.EndsWith(Strings.Get(30420)))
            {
               folderName = Strings.Get(30977);
            }
            else if (folderName.EndsWith(Strings.Get(31184)))
            {
               folderName = Strings.Get(31005);
            }
            else if (folderName.EndsWith(Strings.Get(31201)))
            {
               folderName = Strings.Get(31033);
            }
            // Second pass for branch 2. Each localized id returned here is the same one tested in
            // this branch's first pass, so a round trip gives back the original localized name.
            if (folderName.ToLower().EndsWith(Strings.Get(30886)))
            {
               localizedName = Strings.Get(31110);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(25961)))
            {
               localizedName = Strings.Get(30357);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30913)))
            {
               localizedName = Strings.Get(30380);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30926)))
            {
               localizedName = Strings.Get(30403);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30939)) || folderName.ToLower().EndsWith(Strings.Get(31044)))
            {
               localizedName = Strings.Get(31147);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30960)))
            {
               localizedName = Strings.Get(30437);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30977)))
            {
               localizedName = Strings.Get(30420);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(31005)))
            {
               localizedName = Strings.Get(31184);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(31033)))
            {
               localizedName = Strings.Get(31201);
            }
         }
         else if (languageIndex == 3)
         {
            // Branch 3 follows the same layout. Its seventh localized id, 30584, is also used by
            // branch 6.
            if (folderName.EndsWith(Strings.Get(30454)))
            {
               folderName = Strings.Get(30886);
            }
            else if (folderName.EndsWith(Strings.Get(30495)))
            {
               folderName = Strings.Get(25961);
            }
            else if (folderName.EndsWith(Strings.Get(30532)))
            {
               folderName = Strings.Get(30913);
            }
            else if (folderName.EndsWith(Strings.Get(30567)))
            {
               folderName = Strings.Get(30926);
            }
            else if (folderName.EndsWith(Strings.Get(31216)))
            {
               folderName = Strings.Get(30939);
            }
            else if (folderName.EndsWith(Strings.Get(30605)))
            {
               folderName = Strings.Get(30960);
            }
            else if (folderName.EndsWith(Strings.Get(30584)))
            {
               folderName = Strings.Get(30977);
            }
            else if (folderName.EndsWith(Strings.Get(31253)))
            {
               folderName = Strings.Get(31005);
            }
            else if (folderName.EndsWith(Strings.Get(31266)))
            {
               folderName = Strings.Get(31033);
            }
            // Second pass for branch 3. The result depends only on the standard suffix, so a name
            // that was not rewritten still gets a localized name if it already ends with a
            // standard one.
            if (folderName.ToLower().EndsWith(Strings.Get(30886)))
            {
               localizedName = Strings.Get(30454);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(25961)))
            {
               localizedName = Strings.Get(30495);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30913)))
            {
               localizedName = Strings.Get(30532);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30926)))
            {
               localizedName = Strings.Get(30567);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30939)) || folderName.ToLower().EndsWith(Strings.Get(31044)))
            {
               localizedName = Strings.Get(31216);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30960)))
            {
               localizedName = Strings.Get(30605);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30977)))
            {
               localizedName = Strings.Get(30584);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(31005)))
            {
               localizedName = Strings.Get(31253);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(31033)))
            {
               localizedName = Strings.Get(31266);
            }
         }
         else if (languageIndex == 4)
         {
            // Branch 4 uses its own ids for most entries but reuses 30420 for the seventh entry
            // and 30686 for the sixth, both also used by other branches.
            if (folderName.EndsWith(Strings.Get(30624)))
            {
               folderName = Strings.Get(30886);
            }
            else if (folderName.EndsWith(Strings.Get(30647)))
            {
               folderName = Strings.Get(25961);
            }
            else if (folderName.EndsWith(Strings.Get(30660)))
            {
               folderName = Strings.Get(30913);
            }
            else if (folderName.EndsWith(Strings.Get(30673)))
            {
               folderName = Strings.Get(30926);
            }
            else if (folderName.EndsWith(Strings.Get(31277)))
            {
               folderName = Strings.Get(30939);
            }
            else if (folderName.EndsWith(Strings.Get(30686)))
            {
               folderName = Strings.Get(30960);
            }
            else if (folderName.EndsWith(Strings.Get(30420)))
            {
               // Only the full name is overwritten with standard id 30977; the shared localized id
               // 30420 gives the same standard name as in branches 2 and 5.
               folderName = Strings.Get(30977);
            }
            else if (folderName.EndsWith(Strings.Get(31292)))
            {
               folderName = Strings.Get(31005);
            }
            else if (folderName.EndsWith(Strings.Get(31311)))
            {
               folderName = Strings.Get(31033);
            }
            // Second pass for branch 4, with the same nine standard suffixes in the same order as
            // every other branch.
            if (folderName.ToLower().EndsWith(Strings.Get(30886)))
            {
               localizedName = Strings.Get(30624);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(25961)))
            {
               localizedName = Strings.Get(30647);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30913)))
            {
               localizedName = Strings.Get(30660);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30926)))
            {
               localizedName = Strings.Get(30673);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30939)) || folderName.ToLower().EndsWith(Strings.Get(31044)))
            {
               localizedName = Strings.Get(31277);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30960)))
            {
               localizedName = Strings.Get(30686);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30977)))
            {
               // Gives back 30420, the shared localized id, so branches 2, 4 and 5 all return the
               // same string for standard id 30977.
               localizedName = Strings.Get(30420);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(31005)))
            {
               localizedName = Strings.Get(31292);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(31033)))
            {
               localizedName = Strings.Get(31311);
            }
         }
         else if (languageIndex == 5)
         {
            // Branch 5 shares two localized ids with branch 4: 30686 for the sixth entry and 30420
            // for the seventh. Those two folders therefore map the same way in both languages.
            if (folderName.EndsWith(Strings.Get(30705)))
            {
               folderName = Strings.Get(30886);
            }
            else if (folderName.EndsWith(Strings.Get(30742)))
            {
               folderName = Strings.Get(25961);
            }
            else if (folderName.EndsWith(Strings.Get(30757)))
            {
               folderName = Strings.Get(30913);
            }
            else if (folderName.EndsWith(Strings.Get(30770)))
            {
               folderName = Strings.Get(30926);
            }
            else if (folderName.EndsWith(Strings.Get(31336)))
            {
               folderName = Strings.Get(30939);
            }
            else if (folderName.EndsWith(Strings.Get(30686)))
            {
               // Because the chain stops at the first match, a name ending in 30686 is caught here
               // only when none of the five earlier localized suffixes matched it.
               folderName = Strings.Get(30960);
            }
            else if (folderName.EndsWith(Strings.Get(30420)))
            {
               folderName = Strings.Get(30977);
            }
            else if (folderName.EndsWith(Strings.Get(31369)))
            {
               folderName = Strings.Get(31005);
            }
            else if (folderName.EndsWith(Strings.Get(31386)))
            {
               folderName = Strings.Get(31033);
            }
            // Second pass for branch 5. When the folder name ends with none of the standard
            // suffixes, the result stays empty.
            if (folderName.ToLower().EndsWith(Strings.Get(30886)))
            {
               localizedName = Strings.Get(30705);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(25961)))
            {
               localizedName = Strings.Get(30742);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30913)))
            {
               localizedName = Strings.Get(30757);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30926)))
            {
               localizedName = Strings.Get(30770);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30939)) || folderName.ToLower().EndsWith(Strings.Get(31044)))
            {
               localizedName = Strings.Get(31336);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30960)))
            {
               localizedName = Strings.Get(30686);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30977)))
            {
               localizedName = Strings.Get(30420);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(31005)))
            {
               localizedName = Strings.Get(31369);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(31033)))
            {
               localizedName = Strings.Get(31386);
            }
         }
         else if (languageIndex == 6)
         {
            // Branch 6 is the last language handled. Any other languageIndex skips every branch
            // and leaves both folderName and the result untouched.
            if (folderName.EndsWith(Strings.Get(30781)))
            {
               folderName = Strings.Get(30886);
            }
            else if (folderName.EndsWith(Strings.Get(30796)))
            {
               folderName = Strings.Get(25961);
            }
            else if (folderName.EndsWith(Strings.Get(30827)))
            {
               folderName = Strings.Get(30913);
            }
            else if (folderName.EndsWith(Strings.Get(30858)))
            {
               folderName = Strings.Get(30926);
            }
            else if (folderName.EndsWith(Strings.Get(31401)))
            {
               folderName = Strings.Get(30939);
            }
            else if (folderName.EndsWith(Strings.Get(30869)))
            {
               folderName = Strings.Get(30960);
            }
            else if (folderName.EndsWith(Strings.Get(30584)))
            {
               // Shared localized id 30584 maps to standard id 30977 here, just as it does in
               // branch 3.
               folderName = Strings.Get(30977);
            }
            else if (folderName.EndsWith(Strings.Get(31428)))
            {
               folderName = Strings.Get(31005);
            }
            else if (folderName.EndsWith(Strings.Get(31445)))
            {
               folderName = Strings.Get(31033);
            }
            // Second pass for branch 6, following the same standard-suffix order and reusing 31044
            // as the alternative for the fifth entry.
            if (folderName.ToLower().EndsWith(Strings.Get(30886)))
            {
               localizedName = Strings.Get(30781);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(25961)))
            {
               localizedName = Strings.Get(30796);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30913)))
            {
               localizedName = Strings.Get(30827);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30926)))
            {
               localizedName = Strings.Get(30858);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30939)) || folderName.ToLower().EndsWith(Strings.Get(31044)))
            {
               localizedName = Strings.Get(31401);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30960)))
            {
               localizedName = Strings.Get(30869);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(30977)))
            {
               localizedName = Strings.Get(30584);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(31005)))
            {
               localizedName = Strings.Get(31428);
            }
            else if (folderName.ToLower().EndsWith(Strings.Get(31033)))
            {
               localizedName = Strings.Get(31445);
            }
         }
         // Empty when languageIndex is outside 0 to 6 or the final folder name ends with no
         // standard suffix; otherwise it is the localized name of the first matching entry for the
         // current language.
         return localizedName;
      }
    }
}
