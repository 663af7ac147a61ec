#region Using directives

using System;
using System.Diagnostics;
using System.Windows.Forms;
using Domino;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Mapi;
using MailBee;
using MailBee.ImapMail;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Exchange.WebService;
using System.IO;
using Chilkat;

#endregion

namespace TelraNix
{
	public partial class MainWindow : System.Windows.Forms.Form
	{
		private void DominoTransfer()
		{
			try
			{				
				string oldVersion = "";
				string versionCode = "";
				int i;

				//Get & set Lotus Notes version
				try
				{
					updateProgress(-1);
					c03f1b69573969c92fd8271f69164aa5a = new NotesSessionClass();
					c03f1b69573969c92fd8271f69164aa5a.Initialize("");
					oldVersion = c03f1b69573969c92fd8271f69164aa5a.NotesVersion;
					oldVersion = oldVersion.Replace("Release ", "");
					versionCode = oldVersion.Substring(0, 3);
					if (versionCode.Length > 0)
					{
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
					TopMostMessageBox.Show("Lotus Notes is not configured properly. Kindly contact your system administrator " +
										"and ask him to configure it.", ce47e7baa2be70da5f2542222153791f1, System.Windows.Forms.MessageBoxButtons.OK);
					interfaceButtonControl();
					return;
				}						
				
				for (i = 0;i < srcMboxFiles.Count;i++)
				{
					try
					{
						putInLogFile("Migrating mbox file : " + srcMboxFiles[i]);
						if (cfc5d0d269fe89d1e4ee3b0b4ca213321)
						{
							break;
						}
						PersonalStorage storage = null;
						string fileName = "";                        
						int lineNum;
						lineNum = srcMboxFiles[i].ToString().LastIndexOfAny(new[] { '\\', '/' });
						if (lineNum != -1)
						{
							fileName = srcMboxFiles[i].ToString().Substring(lineNum + 1);
							fileName = fileName.Substring(0, fileName.Length - 4); //Remove the extension & only keep the file name
						}

						try
						{
							c4eaef9e338c43dd8a4d6aaa25bd6ea2b = null;
							c7d6846a51509e4a317dd58793d61cd16 = null;

                            c0d76363cedd665e1c233e2d46f8f05ac = caef3fc98599cdb3c0803b2792a0c612d.Text + "\\" + fileName + ".nsf"; //Get the destination storage path for each user with mbox file name
							string notesFilePath = @"iNotes\Mail\mail" + versionCode + ".ntf"; //Template used to create the mail database

							NotesDatabase objActualDatabase;
							objActualDatabase = c03f1b69573969c92fd8271f69164aa5a.GetDatabase("", notesFilePath, true);

							c7d6846a51509e4a317dd58793d61cd16 = objActualDatabase.CreateFromTemplate("", c0d76363cedd665e1c233e2d46f8f05ac, true, 0);
							c7d6846a51509e4a317dd58793d61cd16.GrantAccess("-Default-", ACLLEVEL.ACLLEVEL_NOACCESS); //The default entry gets no access to the personal mail
							storage = PersonalStorage.FromFile(srcMboxFiles[i].ToString());
							ReadFolderStructure(10, storage.RootFolder, storage, null, "", srcMboxFiles[i].ToString(), "", null, null,null,null);
							storage.Dispose();
							if (ca7a4ae8b7c827e628abe0e66351cfed3)
							{
								break;
							}
							c4eaef9e338c43dd8a4d6aaa25bd6ea2b = null;
							c7d6846a51509e4a317dd58793d61cd16 = null;
							objActualDatabase = null;
						}
						catch
						{
							if (storage != null) storage.Dispose();
							TopMostMessageBox.Show("Some error occured. Kindly ensure that you have enough permission to create a mail database. ", ce47e7baa2be70da5f2542222153791f1, System.Windows.Forms.MessageBoxButtons.OK);
							interfaceButtonControl();
							return;
						}
					}
					catch{}
				}

				//Clear all the resources
				try
				{
					c03f1b69573969c92fd8271f69164aa5a = null;
				}
				catch
				{
				}

				if (!ca7a4ae8b7c827e628abe0e66351cfed3)
				{
					string strLog = "";
					if (cfc5d0d269fe89d1e4ee3b0b4ca213321)
					{
						strLog = "Migration has been successfully completed." + "\n" + "Destination Directory : " + caef3fc98599cdb3c0803b2792a0c612d.Text.Trim();

					}
					else
					{
						strLog = "Migration has been successfully completed." + "\n" + "Destination Directory : " + caef3fc98599cdb3c0803b2792a0c612d.Text.Trim();
					}

					try
					{
						putInLogFile("Destination Directory : " + caef3fc98599cdb3c0803b2792a0c612d.Text.Trim());
						if (cfc5d0d269fe89d1e4ee3b0b4ca213321)
						{
							putInLogFile("Migration process ended.");
						}
						else
						{
							putInLogFile("Migration process completed.");
						}
					}
					catch{}

					string dest_dir = caef3fc98599cdb3c0803b2792a0c612d.Text;
					interfaceButtonControl();
					DialogResult dr = TopMostMessageBox.Show(strLog, ce47e7baa2be70da5f2542222153791f1);
					if (cbe69d7d0b961c04648363dcf653a110c)
					{
						TopMostMessageBox.Show("Note that the Export will open for every 6 users. Please close them if you are migrating many users.", ce47e7baa2be70da5f2542222153791f1);
					}

					String report_path = c6492e39bf7aaa64307ad46e30ffbfda6 + "\\IbmNotesClient.html";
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
						ca7a4ae8b7c827e628abe0e66351cfed3 = false;
                        c4f6b24ec3824c0e5e96f2a49ac14604e = true;
						try
						{
							System.IO.Directory.Delete(caef3fc98599cdb3c0803b2792a0c612d.Text);
						}
						catch{}

                        DominoTransfer();
					}
					catch
					{
						interfaceButtonControl();
					}
				}
			}
			catch(Exception ex)
			{
				DialogResult result = MessageBox.Show(ex.Message);
				interfaceButtonControl();
			}
		}

		/*
		 * Start the migration process with the IMAP server
		 * */
		private void exchangeTransfer()
		{
			try
			{
				int i;
				for (i = 0;i < srcMboxFiles.Count;i++)
				{
					try
					{
						putInLogFile("Migrating mbox file : " + srcMboxFiles[i]);
						if (cc79573d61a5f5df39457a30554bea7f8.Checked)
						{
							Chilkat.Imap imap;
							try
							{
								imap = new Chilkat.Imap();
								bool success = imap.UnlockComponent("CHILKAT_UNLOCK_CODE");
								if (success != true)
								{
									MessageBoxButtons btn = MessageBoxButtons.OK;
									DialogResult result = System.Windows.Forms.MessageBox.Show("Please check the license of your Chilkat component.",ce47e7baa2be70da5f2542222153791f1, btn, System.Windows.Forms.MessageBoxIcon.Error);
									interfaceButtonControl();
									return;
								}
							}
							catch
							{
								MessageBoxButtons btn = MessageBoxButtons.OK;
								DialogResult result = System.Windows.Forms.MessageBox.Show("Please check the license of your Chilkat component.",ce47e7baa2be70da5f2542222153791f1, btn, System.Windows.Forms.MessageBoxIcon.Error);
								interfaceButtonControl();
								return;
							}
							
							//Set the configurations
							imap.Ssl = true;
							imap.Port = c5a3720a239092e4fa8d26ea484e92362;
							//Connect to the server
							Boolean connected;
							connected = imap.Connect(c272488aba12f9d5bd01b5f5e03548a9c);
							Boolean success1;
							if (connected == true)
							{
								//Authenticate with the server
								success1 = imap.Login(c84d8f5197155bbf1e1817d9bdcb30854, c5b3c36f87d39afbc354092068c3fee9c);
								if (success1 == true)
								{ //Authentication is success
									PersonalStorage storage = null;
									if (cfc5d0d269fe89d1e4ee3b0b4ca213321)
									{
										break;
									}
                            		string fileName = "";
									int lineNum;
									lineNum = srcMboxFiles[i].ToString().LastIndexOf('\\');
									if (lineNum != -1)
									{
										fileName = srcMboxFiles[i].ToString().Substring(lineNum + 1);
										fileName = fileName.Substring(0, fileName.Length - 4); //Remove the extension & only keep the file name
									}
									//Get the destination folder path
									string destinationpath = caef3fc98599cdb3c0803b2792a0c612d.Text.ToString(); 
									try
									{
										if (!c56e99ae0b7367d6698cc93f9de753e14.Checked)
										{
											if (c7b37f88abe17e624b86675cca90b53aa != 30) //Not personal mailbox target
											{
												destinationpath = destinationpath + "/" + fileName;
												success1 = imap.CreateMailbox(destinationpath);

												//If root folder is not found
												if (!success1)
												{
													destinationpath = "INBOX" + "/" + caef3fc98599cdb3c0803b2792a0c612d.Text.ToString();
													success1 = imap.CreateMailbox(destinationpath);
													if (success1 == true)
													{
														//Sets the destination folder path
														setSourceDestfolderPath(destinationpath);
														c4b6b876b8072d4edfe4cfa5d5c8ef831 = true;
														if (c4b6b876b8072d4edfe4cfa5d5c8ef831 == true)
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
											destinationpath = destinationpath + "/" + fileName;
											success1 = imap.CreateMailbox(destinationpath);
											//If root folder is not found
											if (!success1)
											{
												destinationpath = "INBOX" + "/" + caef3fc98599cdb3c0803b2792a0c612d.Text.ToString();
												success1 = imap.CreateMailbox(destinationpath);
												if (success1 == true)
												{
													//Sets the destination folder path
													setSourceDestfolderPath(destinationpath);
													c4b6b876b8072d4edfe4cfa5d5c8ef831 = true;

													destinationpath = destinationpath + "." + fileName;
													success1 = imap.CreateMailbox(destinationpath);
												}
											}
											bool deletestatus = imap.DeleteMailbox(destinationpath);
											destinationpath = ""; //Reset the destination path											
										}
									}
									catch{}
									if (success1 == true)
									{
                                        c4f1ac026010fd6a6a4427e723ed8483d = imap;
                                        c22a7e301512360f38007e7c9863c6889 = srcMboxFiles[i].ToString();
										storage = PersonalStorage.FromFile(srcMboxFiles[i].ToString());
										ReadFolderStructure(21, storage.RootFolder, storage, null, destinationpath, srcMboxFiles[i].ToString(), "", cc6eb3bd4e74436bec56f97dcf69f7359, null, imap, null);
										storage.Dispose();  
										if (ca7a4ae8b7c827e628abe0e66351cfed3)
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
										if (c7b37f88abe17e624b86675cca90b53aa != 25)
										{
											System.Windows.Forms.MessageBox.Show("Make sure that the user name you provided has the permission to create a folder.", ce47e7baa2be70da5f2542222153791f1, btn, System.Windows.Forms.MessageBoxIcon.Exclamation);
										}
										else if (c7b37f88abe17e624b86675cca90b53aa == 25)
										{
											DialogResult result = System.Windows.Forms.MessageBox.Show("Please ensure user you are specified has rights to create the public folder or make sure that the Public folder your specified is created in the server for sure.",ce47e7baa2be70da5f2542222153791f1, btn, System.Windows.Forms.MessageBoxIcon.Exclamation);
										}
										else if (c7b37f88abe17e624b86675cca90b53aa == 30 || c7b37f88abe17e624b86675cca90b53aa == 31 || c7b37f88abe17e624b86675cca90b53aa == 32)
										{
											DialogResult result = System.Windows.Forms.MessageBox.Show("Unable to create folder for following reasons - \n\n1. Wrong credentials -If your migrating to Shared folder then, verify username has 'Reviewer' or higher permissions. \n\n2. Check IMAP SSL is enabled in OwnCloud server. \n\n3. Contact technical support team and send the error log you can find it in Log folder.",ce47e7baa2be70da5f2542222153791f1, btn, System.Windows.Forms.MessageBoxIcon.Exclamation);
										}
										interfaceButtonControl();
										return;
									}
								}
								else
								{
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
							string destinationpath = caef3fc98599cdb3c0803b2792a0c612d.Text.ToString(); //Get the destination folder path
                            Aspose.Email.Clients.Imap.ImapClient imapteststorage = null;
							MailBee.ImapMail.Imap imapmailbox = null;
							if (cfc5d0d269fe89d1e4ee3b0b4ca213321)
							{
								break;
							}
                            string fileName = "";
                            int lineNum;
                            lineNum = srcMboxFiles[i].ToString().LastIndexOf('\\');
                            if (lineNum != -1)
                            {
                                fileName = srcMboxFiles[i].ToString().Substring(lineNum + 1);
                                fileName = fileName.Substring(0, fileName.Length - 4); //Remove the extension & only keep the file name
                            }
                            if (c4b6b876b8072d4edfe4cfa5d5c8ef831 == true)
                            {
                                fileName = fileName.Replace('.', '_');
                            }
							if (c15f82f526e75a63d1db52ca641be5832 == 0) //Aspose IMAP client
							{
								imapteststorage = new Aspose.Email.Clients.Imap.ImapClient(c272488aba12f9d5bd01b5f5e03548a9c, c5a3720a239092e4fa8d26ea484e92362, c84d8f5197155bbf1e1817d9bdcb30854, c5b3c36f87d39afbc354092068c3fee9c);
								imapteststorage.Timeout = 400000; //Set the timeout duration

								try
								{
									if (!c56e99ae0b7367d6698cc93f9de753e14.Checked)
									{
										if (c7b37f88abe17e624b86675cca90b53aa != 30) //Not personal mailbox target
										{
											if (c4b6b876b8072d4edfe4cfa5d5c8ef831 == true)
											{
												destinationpath += "." + fileName;
											}
											else
											{
												destinationpath += "/" + fileName;
											}
										}
										//Check if the folder path exists or not
										if (!imapteststorage.ExistFolder(destinationpath))
										{
											//Create a new folder
											imapteststorage.CreateFolder(destinationpath);
										}
									}
									else
									{
										destinationpath += "/" + fileName; //A throw-away folder, as with the Chilkat client: the target folder itself keeps its mail
										imapteststorage.CreateFolder(destinationpath);
										imapteststorage.DeleteFolder(destinationpath);
										destinationpath = ""; //Reset the destination path											
									}
								}
								catch(Exception excep)
								{
								}
								c1106f56f63398996c37be7bbd332aeeb = imapteststorage;
							}
							else //MailBee IMAP client
							{
								try
								{
									imapmailbox = new MailBee.ImapMail.Imap();
                                	try
                                	{
                                    	if (ca7866d3d8aadd78cd0f0fbd62fbfd906)
                                    	{
                                        	imapmailbox.Log.Enabled = true;
                                        	imapmailbox.Log.Filename = c6492e39bf7aaa64307ad46e30ffbfda6 + "imap.log";
                                        	imapmailbox.Log.MaxSize = 5242880; //5 MB

                                    	}
                                	}
                                	catch
                                	{
                                	}
									if (imapmailbox.Connect(c272488aba12f9d5bd01b5f5e03548a9c, c5a3720a239092e4fa8d26ea484e92362))
									{
										if (imapmailbox.Login(c84d8f5197155bbf1e1817d9bdcb30854, c5b3c36f87d39afbc354092068c3fee9c))
										{
											if (!c56e99ae0b7367d6698cc93f9de753e14.Checked)
											{
												if (c7b37f88abe17e624b86675cca90b53aa != 30) //Not personal mailbox target
												{
													if (c4b6b876b8072d4edfe4cfa5d5c8ef831 == true)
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
											cfe358bb92d95ae60c8d893905adb9e5d = imapmailbox; //Global mailBee object
											try
											{
                                    			if (ca7866d3d8aadd78cd0f0fbd62fbfd906)
                                    			{
                                        			imapmailbox.Log.Enabled = true;
                                        			imapmailbox.Log.Filename = c6492e39bf7aaa64307ad46e30ffbfda6 + "imap.log";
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
                            c22a7e301512360f38007e7c9863c6889 = srcMboxFiles[i].ToString();
							PersonalStorage storage = PersonalStorage.FromFile(srcMboxFiles[i].ToString());
							ReadFolderStructure(21, storage.RootFolder, storage, null, destinationpath, srcMboxFiles[i].ToString(), "", cc6eb3bd4e74436bec56f97dcf69f7359,imapteststorage,null, imapmailbox);
							storage.Dispose();
							if (ca7a4ae8b7c827e628abe0e66351cfed3)
							{
								break;
							}

							try
							{
								if (c15f82f526e75a63d1db52ca641be5832 == 0) //Aspose IMAP client
									imapteststorage.Dispose();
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
						System.Windows.Forms.DialogResult log = System.Windows.Forms.MessageBox.Show(exec.Message);
				 	    interfaceButtonControl();
						return;
					}
				}

				if (!ca7a4ae8b7c827e628abe0e66351cfed3)
				{
					string strLog = "";
					if (cfc5d0d269fe89d1e4ee3b0b4ca213321)
					{
						strLog = "Migration process ended.";
					}
					else
					{
						strLog = "Migration has been successfully completed.";						
					}

					string destinationDirectory = caef3fc98599cdb3c0803b2792a0c612d.Text.Trim();
					if (c56e99ae0b7367d6698cc93f9de753e14.Checked)
					{
						destinationDirectory = "";
						if (c7b37f88abe17e624b86675cca90b53aa != 25)
						{
							strLog = strLog + "\n\nAll messages have been migrated to the mailbox.";
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 29)
						{
							strLog = strLog + "\n\nAll messages have been migrated to the mailbox.";
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 25)
						{
							strLog = strLog + "\n\nAll messages have been migrated to the public folder.";
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 30)
						{
							strLog = strLog + "\n\nAll messages have been migrated to the personal mailbox.";
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 31)
						{
							strLog = strLog + "\n\nAll messages have been migrated to the mailbox.";
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 32)
						{
							strLog = strLog + "\n\nAll messages have been migrated to the mailbox.";
						}
					}
					else
					{
						if (c7b37f88abe17e624b86675cca90b53aa != 25)
						{
							strLog += "\nDestination Folder : " + destinationDirectory;
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 29)
						{
							strLog += "\nDestination Folder : " + destinationDirectory;
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 25)
						{
							strLog += "\nDestination Public Folder : " + destinationDirectory;
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 30)
						{
							strLog += "\nDestination Mailbox : " + destinationDirectory;
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 31)
						{
							strLog += "\nDestination Folder : " + destinationDirectory;
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 32)
						{
							strLog += "\nDestination Folder : " + destinationDirectory;
						}
					}

					try
					{
						string logLine = "";
						if (c7b37f88abe17e624b86675cca90b53aa != 25)
						{
							logLine = "Destination Folder : " + destinationDirectory;
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 29)
						{
							logLine = "Destination Folder : " + destinationDirectory;
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 25)
						{
							logLine = "Destination Public Folder : " + destinationDirectory;
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 30)
						{
							logLine = "Destination Mailbox : " + destinationDirectory;
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 31)
						{
							logLine = "Destination Folder : " + destinationDirectory;
						}
						else if (c7b37f88abe17e624b86675cca90b53aa == 32)
						{
							logLine = "Destination Folder : " + destinationDirectory;
						}
						putInLogFile(logLine);
						if (cfc5d0d269fe89d1e4ee3b0b4ca213321)
						{
							putInLogFile("Migration process ended.");
						}
						else
						{
							putInLogFile("Migration process completed.");
						}
					}
					catch{}

					interfaceButtonControl();
					DialogResult dr = TopMostMessageBox.Show(strLog, ce47e7baa2be70da5f2542222153791f1);
					if (cbe69d7d0b961c04648363dcf653a110c)
					{
						TopMostMessageBox.Show("Note that the Export will open for every 6 users. Please close them if you are migrating many users.", ce47e7baa2be70da5f2542222153791f1);
					}

					String report_path = c6492e39bf7aaa64307ad46e30ffbfda6 + "\\IbmNotesClient.html";
					if (File.Exists(report_path))
					{
						Process pro = Process.Start("IEXPLORE.EXE", report_path);
					}
				}
				else
				{
					try
					{
					   ca7a4ae8b7c827e628abe0e66351cfed3 = false;
                       c4f6b24ec3824c0e5e96f2a49ac14604e = true;
					   exchangeTransfer();
					}
					catch
					{
						interfaceButtonControl();
					}
				}
			}
			catch(Exception ex)
			{
				DialogResult result = MessageBox.Show(ex.Message);
				interfaceButtonControl();
			}
		}
	}
}
