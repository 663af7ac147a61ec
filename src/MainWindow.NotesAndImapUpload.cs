/*
 * Moves the mail in each selected source file into one of two targets: a new Notes mail database
 * (.nsf) built from a mail template, or a folder on an IMAP server reached through Chilkat, Aspose
 * or MailBee. Both paths open each source with Aspose PersonalStorage and pass its root folder to
 * ReadFolderStructure with a mode number (10 for Notes, 21 for IMAP) and the target objects. Form
 * fields steer the loop: stopRequested ends it before the next file, and rerunRequested breaks out
 * so the method sets rerunning and calls itself again. A normal end logs, re-enables controls and
 * shows a summary.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.Windows.Forms;
using Domino;
using Aspose.Email.Storage.Pst;
using MailBee.ImapMail;
using System.IO;

#endregion

namespace TelraNix
{
	public partial class MainWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs the Notes migration. It opens a Notes session, derives the template version code,
		/// then creates and fills one database per source file. Setup or creation errors show a
		/// message, re-enable the controls and return without the summary. Any other exception
		/// reaches the outer catch, which shows its message.
		/// </summary>
		private void DominoTransfer()
		{
			try
			{				
				string notesVersion = "";
				string versionCode = "";
				int i;

				//Get & set Lotus Notes version
				try
				{
					UpdateStatus(-1);
					session = new NotesSessionClass();
					session.Initialize("");
					// Example: "Release 8.5.3" becomes "8.5.3" here, and its first three
					// characters "8.5" become the version code.
					notesVersion = session.NotesVersion;
					notesVersion = notesVersion.Replace("Release ", "");
					// A version string shorter than three characters after the trim makes
					// Substring throw, which lands in the configuration catch below.
					versionCode = notesVersion.Substring(0, 3);
					if (versionCode.Length > 0)
					{
						// With only a default label, every code gets the same cleanup: dots and
						// dashes are removed, so "8.5" ends as "85".
						switch(versionCode)
						{
							default :
								versionCode = versionCode.Replace(".", "");
								versionCode = versionCode.Replace("-", "");
								break;
						}
					}
				}
				catch
				{
					// Catches any failure of session start or version parsing. The run ends before
					// any file is touched.
					TopMostMessageBox.Show("Lotus Notes is not configured properly. Kindly contact your system administrator " +
										"and ask him to configure it.", messageCaption, System.Windows.Forms.MessageBoxButtons.OK);
					EnableControls();
					return;
				}						
				
				// stopRequested is read after the log line, so the file about to be skipped is
				// still logged.
				for (i = 0;i < sourceFiles.Count;i++)
				{
					try
					{
						WriteLog("Migrating mbox file : " + sourceFiles[i]);
						if (stopRequested)
						{
							break;
						}
						PersonalStorage storage = null;
						string fileName = "";                        
						int separatorIndex;
						// Both slash kinds count as separators. Example: "C:\in\jdoe.pst" gives
						// "jdoe.pst", and dropping the last four characters leaves "jdoe". With no
						// separator, fileName stays empty and the database path ends in "\.nsf".
						separatorIndex = sourceFiles[i].ToString().LastIndexOfAny(new[] { '\\', '/' });
						if (separatorIndex != -1)
						{
							fileName = sourceFiles[i].ToString().Substring(separatorIndex + 1);
							fileName = fileName.Substring(0, fileName.Length - 4); //Remove the extension & only keep the file name
						}

						try
						{
							// notesDbHandle and db are form fields, so they are cleared before
							// each file and again after it.
							notesDbHandle = null;
							db = null;

                            notesDbPath = textBoxPSTTarget.Text + "\\" + fileName + ".nsf"; //Get the destination storage path for each user with mbox file name
							// The template name carries the version code, so code "85" selects
							// iNotes\Mail\mail85.ntf.
							string notesFilePath = @"iNotes\Mail\mail" + versionCode + ".ntf"; //Template used to create the mail database

							NotesDatabase templateDatabase;
							templateDatabase = session.GetDatabase("", notesFilePath, true);

							// Creates the new database at notesDbPath from the template, with
							// inheritance on. A failure here falls to the catch below and ends the
							// run.
							db = templateDatabase.CreateFromTemplate("", notesDbPath, true, 0);
							db.GrantAccess("-Default-", ACLLEVEL.ACLLEVEL_NOACCESS); //The default entry gets no access to the personal mail
							storage = PersonalStorage.FromFile(sourceFiles[i].ToString());
							ReadFolderStructure(10, storage.RootFolder, storage, null, "", sourceFiles[i].ToString(), "", null, null,null,null);
							// Disposed before the rerun check, so the source file is released even
							// when the loop breaks.
							storage.Dispose();
							if (rerunRequested)
							{
								break;
							}
							notesDbHandle = null;
							db = null;
							templateDatabase = null;
						}
						catch
						{
							// A failure for one file ends the whole run rather than moving on to
							// the next file. The storage is released first if it was opened.
							if (storage != null) storage.Dispose();
							TopMostMessageBox.Show("Some error occured. Kindly ensure that you have enough permission to create a mail database. ", messageCaption, System.Windows.Forms.MessageBoxButtons.OK);
							EnableControls();
							return;
						}
					}
					catch{}
				}

				//Clear all the resources
				try
				{
					session = null;
				}
				catch
				{
				}

				if (!rerunRequested)
				{
					string strLog = "";
					// Both branches build the same text; whether the run was stopped shows only in
					// the log lines below.
					if (stopRequested)
					{
						strLog = "Migration has been successfully completed." + "\n" + "Destination Directory : " + textBoxPSTTarget.Text.Trim();

					}
					else
					{
						strLog = "Migration has been successfully completed." + "\n" + "Destination Directory : " + textBoxPSTTarget.Text.Trim();
					}

					try
					{
						WriteLog("Destination Directory : " + textBoxPSTTarget.Text.Trim());
						if (stopRequested)
						{
							WriteLog("Migration process ended.");
						}
						else
						{
							WriteLog("Migration process completed.");
						}
					}
					catch{}

					string dest_dir = textBoxPSTTarget.Text;
					EnableControls();
					DialogResult dr = TopMostMessageBox.Show(strLog, messageCaption);
					if (itemsFailed)
					{
						TopMostMessageBox.Show("Note that the Export will open for every 6 users. Please close them if you are migrating many users.", messageCaption);
					}

					// The HTML report and the destination folder are each opened with the program
					// named by the _explorer_ resource, and only if they exist.
					String report_path = LogPath + "\\IbmNotesClient.html";
					if (File.Exists(report_path))
					{
						Process pro = Process.Start(Properties.Resources._explorer_, report_path);
					}
					if (System.IO.Directory.Exists(dest_dir))
					{
						Process pro = Process.Start(Properties.Resources._explorer_, dest_dir);
					}
				}
				else
				{
					try
					{
						// The request flag is cleared first; otherwise the nested call would break
						// out of its loop again after its first file.
						rerunRequested = false;
                        rerunning = true;
						try
						{
							// Directory.Delete without the recursive flag removes only an empty
							// folder. A non-empty or missing one throws, and the error is ignored.
							System.IO.Directory.Delete(textBoxPSTTarget.Text);
						}
						catch{}

                        DominoTransfer();
					}
					catch
					{
						EnableControls();
					}
				}
			}
			catch(Exception ex)
			{
				DialogResult result = MessageBox.Show(ex.Message);
				EnableControls();
			}
		}

		/*
		 * Start the migration process with the IMAP server
		 * */
		private void ImapTransfer()
		{
			// Runs the IMAP upload. For each source file it connects, prepares a destination
			// folder and hands the client to ReadFolderStructure in mode 21. checkBoxChilkatImap
			// picks Chilkat, which creates, unlocks, connects and logs in a new client per file.
			// Otherwise iImapLibrary picks Aspose (0) or MailBee (any other value).
			try
			{
				int i;
				for (i = 0;i < sourceFiles.Count;i++)
				{
					try
					{
						WriteLog("Migrating mbox file : " + sourceFiles[i]);
						if (checkBoxChilkatImap.Checked)
						{
							Chilkat.Imap imap;
							try
							{
								imap = new Chilkat.Imap();
								// A failed unlock, or an exception while creating the client, ends
								// the whole run with a licence message.
								bool success = imap.UnlockComponent("CHILKAT_UNLOCK_CODE");
								if (success != true)
								{
									MessageBoxButtons btn = MessageBoxButtons.OK;
									DialogResult result = System.Windows.Forms.MessageBox.Show("Please check the license of your Chilkat component.",messageCaption, btn, System.Windows.Forms.MessageBoxIcon.Error);
									EnableControls();
									return;
								}
							}
							catch
							{
								MessageBoxButtons btn = MessageBoxButtons.OK;
								DialogResult result = System.Windows.Forms.MessageBox.Show("Please check the license of your Chilkat component.",messageCaption, btn, System.Windows.Forms.MessageBoxIcon.Error);
								EnableControls();
								return;
							}
							
							//Set the configurations
							imap.Ssl = true;
							imap.Port = iPort;
							//Connect to the server
							Boolean connected;
							connected = imap.Connect(strHost);
							Boolean success1;
							if (connected == true)
							{
								//Authenticate with the server
								success1 = imap.Login(strUserName, strPassword);
								if (success1 == true)
								{ //Authentication is success
									PersonalStorage storage = null;
									if (stopRequested)
									{
										break;
									}
                            		string fileName = "";
									int separatorIndex;
									// Only a backslash counts as a separator here.
									// "C:\in\jdoe.pst" gives "jdoe", while a path with forward
									// slashes leaves fileName empty.
									separatorIndex = sourceFiles[i].ToString().LastIndexOf('\\');
									if (separatorIndex != -1)
									{
										fileName = sourceFiles[i].ToString().Substring(separatorIndex + 1);
										fileName = fileName.Substring(0, fileName.Length - 4); //Remove the extension & only keep the file name
									}
									//Get the destination folder path
									string destinationpath = textBoxPSTTarget.Text; 
									try
									{
										// Example with target "Archive" and file "j.doe": it first
										// tries "Archive/j.doe". If the server refuses, it creates
										// "INBOX/Archive" and then "INBOX/Archive.j_doe". For
										// conversionType 30 no folder is created, and success1
										// keeps the login result.
										if (!checkBoxTopLevel.Checked)
										{
											if (conversionType != 30) //Not personal mailbox target
											{
												destinationpath = destinationpath + "/" + fileName;
												success1 = imap.CreateMailbox(destinationpath);

												//If root folder is not found
												if (!success1)
												{
													destinationpath = "INBOX" + "/" + textBoxPSTTarget.Text;
													success1 = imap.CreateMailbox(destinationpath);
													if (success1 == true)
													{
														//Sets the destination folder path
														setDestinationFolderPath(destinationpath);
														// bTempFolderCall is a form field and stays set. The
														// Aspose and MailBee branch also reads it to choose
														// "." as separator and to replace dots in file
														// names.
														bTempFolderCall = true;
														if (bTempFolderCall == true)
														{
															fileName = fileName.Replace('.', '_');
														}

														destinationpath = destinationpath + "." + fileName;
														success1 = imap.CreateMailbox(destinationpath);
													}
												}
											}
										}
										else
										{
											// Top-level mode creates a folder under the target and
											// then deletes it, so success1 only proves that
											// folders can be created. When the fallback was used,
											// only INBOX/target.fileName is deleted and
											// INBOX/target stays.
											destinationpath = destinationpath + "/" + fileName;
											success1 = imap.CreateMailbox(destinationpath);
											//If root folder is not found
											if (!success1)
											{
												destinationpath = "INBOX" + "/" + textBoxPSTTarget.Text;
												success1 = imap.CreateMailbox(destinationpath);
												if (success1 == true)
												{
													//Sets the destination folder path
													setDestinationFolderPath(destinationpath);
													bTempFolderCall = true;

													destinationpath = destinationpath + "." + fileName;
													success1 = imap.CreateMailbox(destinationpath);
												}
											}
											bool deletestatus = imap.DeleteMailbox(destinationpath);
											destinationpath = ""; //Reset the destination path											
										}
									}
									catch{}
									// Exceptions in the folder steps above are swallowed, so this
									// test uses whatever result the last completed call left in
									// success1.
									if (success1 == true)
									{
                                        chilkatImapClient = imap;
                                        currentSourcePath = sourceFiles[i].ToString();
										storage = PersonalStorage.FromFile(sourceFiles[i].ToString());
										ReadFolderStructure(21, storage.RootFolder, storage, null, destinationpath, sourceFiles[i].ToString(), "", selectedTargetFolder, null, imap, null);
										storage.Dispose();  
										if (rerunRequested)
										{
											break;
										}

										try
										{
											bool discstatus = imap.Disconnect();
										}
										catch{}
									}
									else //Reading the exception
									{
										MessageBoxButtons btn = MessageBoxButtons.OK;
										// Any conversionType other than 25 gets the
										// folder-permission text, and 25 gets the public-folder
										// text. The run then ends without the summary.
										if (conversionType != 25)
										{
											System.Windows.Forms.MessageBox.Show("Make sure that the user name you provided has the permission to create a folder.", messageCaption, btn, System.Windows.Forms.MessageBoxIcon.Exclamation);
										}
										else if (conversionType == 25)
										{
											DialogResult result = System.Windows.Forms.MessageBox.Show("Please ensure user you are specified has rights to create the public folder or make sure that the Public folder your specified is created in the server for sure.",messageCaption, btn, System.Windows.Forms.MessageBoxIcon.Exclamation);
										}
										else if (conversionType == 30 || conversionType == 31 || conversionType == 32)
										{
											DialogResult result = System.Windows.Forms.MessageBox.Show("Unable to create folder for following reasons - \n\n1. Wrong credentials -If your migrating to Shared folder then, verify username has 'Reviewer' or higher permissions. \n\n2. Check IMAP SSL is enabled in OwnCloud server. \n\n3. Contact technical support team and send the error log you can find it in Log folder.",messageCaption, btn, System.Windows.Forms.MessageBoxIcon.Exclamation);
										}
										EnableControls();
										return;
									}
								}
								else
								{
									// Connect and login failures become exceptions carrying
									// Chilkat's error text. The per-file catch shows that text and
									// ends the run.
									throw new Exception(imap.LastErrorText);
								}
							}
							else
							{
								throw new Exception(imap.LastErrorText);
							}
						}
						else
						{
							// The destination is built from the target text, the file name and
							// bTempFolderCall, and the same path string is handed to
							// ReadFolderStructure.
							string destinationpath = textBoxPSTTarget.Text; //Get the destination folder path
                            Aspose.Email.Clients.Imap.ImapClient asposeImap = null;
							MailBee.ImapMail.Imap imapmailbox = null;
							if (stopRequested)
							{
								break;
							}
                            string fileName = "";
                            int separatorIndex;
                            separatorIndex = sourceFiles[i].ToString().LastIndexOf('\\');
                            if (separatorIndex != -1)
                            {
                                fileName = sourceFiles[i].ToString().Substring(separatorIndex + 1);
                                fileName = fileName.Substring(0, fileName.Length - 4); //Remove the extension & only keep the file name
                            }
                            // Once the Chilkat fallback has set bTempFolderCall, dots become
                            // underscores here as well, so "j.doe" becomes "j_doe".
                            if (bTempFolderCall == true)
                            {
                                fileName = fileName.Replace('.', '_');
                            }
							if (iImapLibrary == 0) //Aspose IMAP client
							{
								asposeImap = new Aspose.Email.Clients.Imap.ImapClient(strHost, iPort, strUserName, strPassword);
								asposeImap.Timeout = 400000; //Set the timeout duration

								try
								{
									// For types other than 30, the file name is appended with "."
									// after a fallback and with "/" otherwise. Target "Archive"
									// and file "jdoe" give "Archive.jdoe" or "Archive/jdoe". Type
									// 30 keeps the target text unchanged. The folder is created
									// only when ExistFolder reports it missing.
									if (!checkBoxTopLevel.Checked)
									{
										if (conversionType != 30) //Not personal mailbox target
										{
											if (bTempFolderCall == true)
											{
												destinationpath += "." + fileName;
											}
											else
											{
												destinationpath += "/" + fileName;
											}
										}
										//Check if the folder path exists or not
										if (!asposeImap.ExistFolder(destinationpath))
										{
											//Create a new folder
											asposeImap.CreateFolder(destinationpath);
										}
									}
									else
									{
										destinationpath += "/" + fileName; //A throw-away folder, as with the Chilkat client: the target folder itself keeps its mail
										asposeImap.CreateFolder(destinationpath);
										asposeImap.DeleteFolder(destinationpath);
										destinationpath = ""; //Reset the destination path											
									}
								}
								catch(Exception excep)
								{
								}
								// Folder errors above are swallowed, so the client is still stored
								// and the upload still starts with the computed path.
								asposeImapClient = asposeImap;
							}
							else //MailBee IMAP client
							{
								try
								{
									// Log settings are applied before connecting and again after
									// login. The log file name is LogPath with "imap.log"
									// appended.
									imapmailbox = new MailBee.ImapMail.Imap();
                                	try
                                	{
                                    	if (imapLogEnabled)
                                    	{
                                        	imapmailbox.Log.Enabled = true;
                                        	imapmailbox.Log.Filename = LogPath + "imap.log";
                                        	imapmailbox.Log.MaxSize = 5242880; //5 MB

                                    	}
                                	}
                                	catch
                                	{
                                	}
									// If connect or login returns false, no folder is prepared and
									// mailBeeImapClient is not updated. The client is still passed
									// to ReadFolderStructure below.
									if (imapmailbox.Connect(strHost, iPort))
									{
										if (imapmailbox.Login(strUserName, strPassword))
										{
											if (!checkBoxTopLevel.Checked)
											{
												if (conversionType != 30) //Not personal mailbox target
												{
													if (bTempFolderCall == true)
													{
														destinationpath += "." + fileName;
													}
													else
													{
														destinationpath += "/" + fileName;
													}
												}
												//Check the existence of the destination folder
												FolderCollection destinationfolder = imapmailbox.DownloadFolders(false, null, destinationpath);
												if (destinationfolder.Count == 0) //Destination folder does not exist
												{
													try
													{
														//Create a folder
														imapmailbox.CreateFolder(destinationpath);
													}
													catch(Exception exep)
													{
														// When the server reply contains "403 Cannot Create
														// Folder", "@" is replaced by "_" and creation is
														// tried once more, so "Archive/j@x" becomes
														// "Archive/j_x". A failure of that retry falls to
														// the outer catch and is ignored.
														if (exep.Message.IndexOf("403 Cannot Create Folder") != -1)
														{
															destinationpath = destinationpath.Replace('@', '_');
															imapmailbox.CreateFolder(destinationpath);
														}
													}
												}
											}
											else
											{
												destinationpath += "/" + fileName; //A throw-away folder, as with the Chilkat client: the target folder itself keeps its mail
												imapmailbox.CreateFolder(destinationpath);
												imapmailbox.DeleteFolder(destinationpath);
												destinationpath = ""; //Reset the destination folder path
											}
											mailBeeImapClient = imapmailbox; //Global mailBee object
											try
											{
                                    			if (imapLogEnabled)
                                    			{
                                        			imapmailbox.Log.Enabled = true;
                                        			imapmailbox.Log.Filename = LogPath + "imap.log";
                                        			imapmailbox.Log.MaxSize = 5242880; //5 MB

                                    			}
                                			}
                                			catch
                                			{
                                			}
										}
									}
								}
								catch(Exception exec)
								{
								}
							}
                            currentSourcePath = sourceFiles[i].ToString();
							PersonalStorage storage = PersonalStorage.FromFile(sourceFiles[i].ToString());
							// At most one of asposeImap and imapmailbox is non-null, matching
							// iImapLibrary; the Chilkat argument is null on this path.
							ReadFolderStructure(21, storage.RootFolder, storage, null, destinationpath, sourceFiles[i].ToString(), "", selectedTargetFolder,asposeImap,null, imapmailbox);
							storage.Dispose();
							if (rerunRequested)
							{
								break;
							}

							try
							{
								if (iImapLibrary == 0) //Aspose IMAP client
									asposeImap.Dispose();
								else
								{
									bool discstatus = imapmailbox.Disconnect();
								}
							}
							catch{}
						}
					}
					catch(Exception exec)
					{
						// Any exception for a file, including the thrown Chilkat errors, shows its
						// message and ends the whole run.
						System.Windows.Forms.DialogResult log = System.Windows.Forms.MessageBox.Show(exec.Message);
				 	    EnableControls();
						return;
					}
				}

				if (!rerunRequested)
				{
					string strLog = "";
					if (stopRequested)
					{
						strLog = "Migration process ended.";
					}
					else
					{
						strLog = "Migration has been successfully completed.";						
					}

					// With checkBoxTopLevel set, the mail went to the top of the mailbox, so the
					// destination shown and logged is empty.
					string destinationDirectory = textBoxPSTTarget.Text.Trim();
					if (checkBoxTopLevel.Checked)
					{
						destinationDirectory = "";
						// conversionType 25 gets public-folder wording and every other type gets
						// the mailbox wording. The same rule picks the label in the block below
						// and in the log line after it.
						if (conversionType != 25)
						{
							strLog = strLog + "\n\nAll messages have been migrated to the mailbox.";
						}
						else if (conversionType == 29)
						{
							strLog = strLog + "\n\nAll messages have been migrated to the mailbox.";
						}
						else if (conversionType == 25)
						{
							strLog = strLog + "\n\nAll messages have been migrated to the public folder.";
						}
						else if (conversionType == 30)
						{
							strLog = strLog + "\n\nAll messages have been migrated to the personal mailbox.";
						}
						else if (conversionType == 31)
						{
							strLog = strLog + "\n\nAll messages have been migrated to the mailbox.";
						}
						else if (conversionType == 32)
						{
							strLog = strLog + "\n\nAll messages have been migrated to the mailbox.";
						}
					}
					else
					{
						if (conversionType != 25)
						{
							strLog += "\nDestination Folder : " + destinationDirectory;
						}
						else if (conversionType == 29)
						{
							strLog += "\nDestination Folder : " + destinationDirectory;
						}
						else if (conversionType == 25)
						{
							strLog += "\nDestination Public Folder : " + destinationDirectory;
						}
						else if (conversionType == 30)
						{
							strLog += "\nDestination Mailbox : " + destinationDirectory;
						}
						else if (conversionType == 31)
						{
							strLog += "\nDestination Folder : " + destinationDirectory;
						}
						else if (conversionType == 32)
						{
							strLog += "\nDestination Folder : " + destinationDirectory;
						}
					}

					try
					{
						string logLine = "";
						if (conversionType != 25)
						{
							logLine = "Destination Folder : " + destinationDirectory;
						}
						else if (conversionType == 29)
						{
							logLine = "Destination Folder : " + destinationDirectory;
						}
						else if (conversionType == 25)
						{
							logLine = "Destination Public Folder : " + destinationDirectory;
						}
						else if (conversionType == 30)
						{
							logLine = "Destination Mailbox : " + destinationDirectory;
						}
						else if (conversionType == 31)
						{
							logLine = "Destination Folder : " + destinationDirectory;
						}
						else if (conversionType == 32)
						{
							logLine = "Destination Folder : " + destinationDirectory;
						}
						WriteLog(logLine);
						if (stopRequested)
						{
							WriteLog("Migration process ended.");
						}
						else
						{
							WriteLog("Migration process completed.");
						}
					}
					catch{}

					EnableControls();
					DialogResult dr = TopMostMessageBox.Show(strLog, messageCaption);
					if (itemsFailed)
					{
						TopMostMessageBox.Show("Note that the Export will open for every 6 users. Please close them if you are migrating many users.", messageCaption);
					}

					String report_path = LogPath + "\\IbmNotesClient.html";
					if (File.Exists(report_path))
					{
						// This path opens the report with IEXPLORE.EXE and does not open a
						// destination folder.
						Process pro = Process.Start("IEXPLORE.EXE", report_path);
					}
				}
				else
				{
					try
					{
					   // No target folder is deleted before the rerun; the nested call reconnects
					   // for every file.
					   rerunRequested = false;
                       rerunning = true;
					   ImapTransfer();
					}
					catch
					{
						EnableControls();
					}
				}
			}
			catch(Exception ex)
			{
				DialogResult result = MessageBox.Show(ex.Message);
				EnableControls();
			}
		}
	}
}
