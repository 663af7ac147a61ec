/*
 * Fills seven caller-supplied text slots with values chosen by the form's languageIndex, each
 * obtained from EncodedStrings.Decode with a fixed argument. Because the slots are ref parameters,
 * any slot a branch does not assign keeps whatever the caller passed in.
 */
using System.Windows.Forms;

namespace TelraNix
{
	public partial class MainWindow : Form
	{
		/// <summary>
		/// Callers must initialize all seven arguments before the call, as ref requires. For a
		/// languageIndex outside 0 to 6, no branch matches, so all seven come back unchanged.
		/// </summary>
		private void GetDefaultFolderNames(ref string firstText, ref string secondText, ref string thirdText, ref string fourthText, ref string fifthText, ref string sixthText, ref string seventhText)
		{
			// Only this branch assigns fifthText. For indices 1 to 6, it keeps the caller's value.
			if (this.languageIndex == 0)
			{
				firstText = EncodedStrings.Decode(29989);
				secondText = EncodedStrings.Decode(30024);
				thirdText = EncodedStrings.Decode(30045);
				fourthText = EncodedStrings.Decode(30068);
				fifthText = EncodedStrings.Decode(30087);
				sixthText = EncodedStrings.Decode(30118);
				seventhText = EncodedStrings.Decode(30131);
			}
			else
			{
				if (this.languageIndex == 1)
				{
					firstText = EncodedStrings.Decode(30162);
					secondText = EncodedStrings.Decode(30199);
					thirdText = EncodedStrings.Decode(30236);
					fourthText = EncodedStrings.Decode(30263);
					sixthText = EncodedStrings.Decode(30284);
					seventhText = EncodedStrings.Decode(30305);
				}
				else
				{
					if (this.languageIndex == 2)
					{
						firstText = EncodedStrings.Decode(30322);
						secondText = EncodedStrings.Decode(30357);
						thirdText = EncodedStrings.Decode(30380);
						fourthText = EncodedStrings.Decode(30403);
						sixthText = EncodedStrings.Decode(30420);
						seventhText = EncodedStrings.Decode(30437);
					}
					else
					{
						if (this.languageIndex == 3)
						{
							firstText = EncodedStrings.Decode(30454);
							secondText = EncodedStrings.Decode(30495);
							thirdText = EncodedStrings.Decode(30532);
							fourthText = EncodedStrings.Decode(30567);
							sixthText = EncodedStrings.Decode(30584);
							seventhText = EncodedStrings.Decode(30605);
						}
						else
						{
							if (this.languageIndex == 4)
							{
								firstText = EncodedStrings.Decode(30624);
								secondText = EncodedStrings.Decode(30647);
								thirdText = EncodedStrings.Decode(30660);
								fourthText = EncodedStrings.Decode(30673);
								// The sixthText argument here is the same one used for index 2 and
								// again for index 5, and seventhText matches index 5, so these
								// languages get identical values in those slots.
								sixthText = EncodedStrings.Decode(30420);
								seventhText = EncodedStrings.Decode(30686);
							}
							else
							{
								if (this.languageIndex == 5)
								{
									firstText = EncodedStrings.Decode(30705);
									secondText = EncodedStrings.Decode(30742);
									thirdText = EncodedStrings.Decode(30757);
									fourthText = EncodedStrings.Decode(30770);
									sixthText = EncodedStrings.Decode(30420);
									seventhText = EncodedStrings.Decode(30686);
								}
								else
								{
									if (this.languageIndex == 6)
									{
										firstText = EncodedStrings.Decode(30781);
										secondText = EncodedStrings.Decode(30796);
										thirdText = EncodedStrings.Decode(30827);
										fourthText = EncodedStrings.Decode(30858);
										// sixthText reuses the argument given for index 3.
										sixthText = EncodedStrings.Decode(30584);
										seventhText = EncodedStrings.Decode(30869);
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
