/*
 * A borderless splash form that checks whether the update host resolves, probes a server list for
 * config.ini, saves that file into the application folder and reports each step on a text progress
 * bar. Load starts a timer, and its first tick runs start on the UI thread. The blocking network
 * calls therefore run inside that handler, with DoEvents calls to keep the bar painting.
 * sDefaultServer holds the chosen base URL, and DownloadToMemory fills _downloadedData and
 * httpWebResponse for GetUpdateini to read. Failures show a message or a red bar, then end the
 * process.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Text;
using System.Windows.Forms;

namespace UpDate
{
	public class frmLoading : Form
	{
		/// <summary>
		/// Reset to an empty array at the start of each DownloadToMemory call, so an empty array
		/// afterwards means no body was read.
		/// </summary>
		private byte[] _downloadedData;

		private HttpWebResponse httpWebResponse;

		/// <summary>
		/// Base URL ending in a slash; file names are appended directly, e.g. base + "config.ini".
		/// </summary>
		public string sDefaultServer = "";

		private string sTextBoxValue = "";

		private IContainer components;

		private TextProgressBar textPrg;

		private Timer timer1;

		public string TextBoxValue
		{
			get
			{
				return this.sTextBoxValue;
			}
			set
			{
				this.sTextBoxValue = value;
			}
		}

		public frmLoading()
		{
			this.InitializeComponent();
		}

		public string defaultServer()
		{
			return this.sDefaultServer;
		}

		/// <summary>
		/// Writes a default [Setting] section only when config.ini is absent. The stream from
		/// File.Create is closed first, because the StreamWriter on the same path could not open
		/// while that stream holds the file.
		/// </summary>
		private void createIni()
		{
			if (!File.Exists(Application.StartupPath + "\\config.ini"))
			{
				try
				{
					File.Create(Application.StartupPath + "\\config.ini").Close();
					StreamWriter writer = new StreamWriter(Application.StartupPath + "\\config.ini");
					string content = "[Setting]\r\nserver=http://update-server.example/\r\n";
					writer.Write(content);
					writer.Close();
				}
				catch
				{
					MessageBox.Show("Config.ini could not be created!");
				}
			}
		}

		private void start()
		{
			if (this.IsInternet())
			{
				string[] servers = new string[1];
				servers[0] = "http://update-server.example/";
				this.sDefaultServer = servers[0];
				string fileName = "config.ini";
				if (!string.IsNullOrEmpty(this.defaultServer()))
				{
					bool found = false;
					int index = 0;
					// The bound servers.Length + 1 lets index reach servers.Length exactly once,
					// where the retry prompt lives. Setting index to Length + 1 ends the loop.
					while (!found && index < servers.Length + 1)
					{
						try
						{
							if (string.IsNullOrEmpty(this.sDefaultServer))
							{
								this.textPrg.progressBarColor = Color.Red;
								this.textPrg.Text = "Server Empty !";
								this.textPrg.Value = 100;
								Application.DoEvents();
								System.Threading.Thread.Sleep(2000);
								index = servers.Length + 1;
								Environment.Exit(0);
							}
							if (index < servers.Length)
							{
								string url = servers[index] + fileName;
								this.textPrg.BackColor = Color.White;
								this.textPrg.Text = "Checking server " + (index + 1) + " ...";
								// Adds 10 per attempt only below 90, so the bar never exceeds 90
								// however many retries run.
								if (this.textPrg.Value < 90)
								{
									this.textPrg.Value += 10;
								}
								// The handler runs on the UI thread and the next request blocks,
								// so DoEvents repaints the bar first.
								Application.DoEvents();
								HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
								// Bypassing the cache and using 1500 ms timeouts makes each probe
								// a fresh, short check. A timeout surfaces as the exception
								// message matched in the catch below.
								request.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.BypassCache);
								request.KeepAlive = false;
								request.Timeout = 1500;
								request.ReadWriteTimeout = 1500;
								request.UserAgent = "Mozilla/4.0 (compatible; MSIE 11.0; Windows NT 10.0; .NET4.00C; .NET4.00E; StumbleUpon/1.6543)";
								// GetResponse throws WebException for error statuses such as 404.
								// Their messages match neither text in the catch, so they end the
								// application rather than moving to the next server.
								HttpWebResponse response = (HttpWebResponse)request.GetResponse();
								HttpStatusCode status = response.StatusCode;
								response.Close();
								// On OK, GetUpdateini downloads config.ini again and writes it
								// over the local copy, then the form hides and shows the chosen
								// URL.
								if (status == HttpStatusCode.OK)
								{
									found = true;
									this.sDefaultServer = servers[index];
									this.GetUpdateini();
									System.Threading.Thread.Sleep(1000);
									this.Hide();
									Application.DoEvents();
									string[] lines = new string[0];
									if (File.Exists(Application.StartupPath + "\\config.ini"))
									{
										StreamReader reader = null;
										using (reader = new StreamReader(Application.StartupPath + "\\config.ini"))
										{
											lines = reader.ReadToEnd().Split('\n');
										}
										if (lines.Length < 4)
										{
											reader.Close();
										}
									}
									MessageBox.Show(this.sDefaultServer);
								}
							}
							// With one server, a timeout at index 0 raises index to 1 and lands
							// here. Retry resets index and the bar to 0; Cancel shows a red bar
							// and exits.
							if (index == servers.Length)
							{
								if (MessageBox.Show("Server tidak terdeteksi! " + this.sDefaultServer, "connection internet!", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
								{
									index = 0;
									this.textPrg.Value = 0;
								}
								else
								{
									this.textPrg.progressBarColor = Color.Red;
									this.textPrg.Text = "Server Not Found !";
									this.textPrg.Value = 100;
									Application.DoEvents();
									System.Threading.Thread.Sleep(2000);
									index = servers.Length + 1;
									Environment.Exit(0);
								}
								this.sDefaultServer = servers[0];
							}
						}
						catch (Exception ex)
						{
							// Matches English exception text. Only refusal and timeout advance to
							// the next server; any other error ends the process.
							if (ex.Message.Contains("Unable to connect to the remote server") || ex.Message.Contains("The operation has timed out"))
							{
								index += 1;
							}
							else
							{
								MessageBox.Show(ex.Message);
								Environment.Exit(0);
							}
						}
					}
				}
			}
			else
			{
				this.textPrg.progressBarColor = Color.Red;
				this.textPrg.BackColor = Color.MistyRose;
				this.textPrg.Text = "No Internet Connection !";
				this.textPrg.Value = 100;
				Application.DoEvents();
				System.Threading.Thread.Sleep(2000);
				Application.Exit();
			}
		}

		private void FrmLoading_Load(object sender, EventArgs e)
		{
			this.timer1.Start();
		}

		/// <summary>
		/// Stopping first keeps DoEvents inside start from dispatching another tick and re-entering
		/// it.
		/// </summary>
		private void Timer1_Tick(object sender, EventArgs e)
		{
			this.timer1.Stop();
			this.start();
		}

		/// <summary>
		/// Reads the whole body as text and writes it to a file named after the last URL segment,
		/// e.g. ".../config.ini" becomes "config.ini". The path is relative to the current
		/// directory, not StartupPath.
		/// </summary>
		public void DownloadData(string url)
		{
			StreamReader sr = new StreamReader(WebRequest.Create(url).GetResponse().GetResponseStream());
			try
			{
				StreamWriter sw = new StreamWriter(url.Substring(url.LastIndexOf('/') + 1));
				try
				{
					sw.Write(sr.ReadToEnd());
				}
				finally
				{
					if (sw != null)
					{
						sw.Dispose();
					}
				}
			}
			finally
			{
				if (sr != null)
				{
					sr.Dispose();
				}
			}
		}

		/// <summary>
		/// Copies the body in 1024-byte chunks into a MemoryStream until Read returns 0.
		/// </summary>
		public void DownloadToMemory(string url)
		{
			this._downloadedData = new byte[0];
			try
			{
				Application.DoEvents();
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.BypassCache);
				request.KeepAlive = false;
				request.Timeout = 1500;
				request.ReadWriteTimeout = 1500;
				if (request != null)
				{
					this.httpWebResponse = (HttpWebResponse)request.GetResponse();
					Stream responseStream = this.httpWebResponse.GetResponseStream();
					byte[] buffer = new byte[1024];
					Application.DoEvents();
					MemoryStream memoryStream = new MemoryStream();
					while (true)
					{
						int read = responseStream.Read(buffer, 0, buffer.Length);
						if (read == 0)
						{
							Application.DoEvents();
							break;
						}
						memoryStream.Write(buffer, 0, read);
					}
					this._downloadedData = memoryStream.ToArray();
					responseStream.Close();
					memoryStream.Close();
					if (this.httpWebResponse != null)
					{
						// Overwritten by "Update finished" below. It is left unchanged only when a
						// WebException returns early.
						this.TextBoxValue = this.httpWebResponse.StatusCode.ToString();
					}
				}
			}
			catch (WebException ex)
			{
				if (ex.Message == "Unable to connect to the remote server")
				{
					MessageBox.Show("Cant connect to server continue check your internet connection" + ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				MessageBox.Show("Cant connect to server continue check your internet connection " + ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			catch (Exception ex2)
			{
				MessageBox.Show(ex2.Message, "Information");
			}
			this.TextBoxValue = "Update finished";
		}

		/// <summary>
		/// FileMode.Create truncates any existing config.ini before writing. An empty or failed
		/// download closes the response and exits the application.
		/// </summary>
		public void GetUpdateini()
		{
			string fileName = "config.ini";
			this.DownloadToMemory(this.sDefaultServer + fileName);
			if (this._downloadedData != null && this._downloadedData.Length != 0)
			{
				Application.DoEvents();
				FileStream fileStream = new FileStream(Application.StartupPath + "\\" + fileName, FileMode.Create);
				fileStream.Write(this._downloadedData, 0, this._downloadedData.Length);
				fileStream.Close();
				return;
			}
			if (this.httpWebResponse != null)
			{
				this.httpWebResponse.Close();
			}
			MessageBox.Show("Opss..config.ini you lost! Download First!");
			Application.Exit();
		}

		/// <summary>
		/// Only resolves the host name through DNS and opens no connection. Any exception counts as
		/// offline.
		/// </summary>
		private bool IsInternet()
		{
			try
			{
				Dns.GetHostEntry("update-server.example");
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// BeginInvoke moves the ratio calculation to the UI thread, and it is skipped once the
		/// form is disposed. The sleep runs on whichever thread raised the event.
		/// </summary>
		private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			if (!this.IsDisposed)
			{
				this.BeginInvoke(new MethodInvoker(() =>
				{
					double received = e.BytesReceived;
					double total = e.TotalBytesToReceive;
					double percent = received / total;
				}));
			}
			System.Threading.Thread.Sleep(100);
		}

		private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			this.BeginInvoke(new MethodInvoker(() =>
			{
			}));
		}

		private void CheckFileVersion()
		{
			if (File.Exists(Application.StartupPath + "\\config.ini"))
			{
				string[] lines = null;
				StreamReader sr = null;
				using (sr = new StreamReader(Application.StartupPath + "\\config.ini"))
				{
					// Splitting on '\n' leaves a trailing '\r' on each line of a CRLF file. The
					// message below shows the fifth line, index 4.
					lines = sr.ReadToEnd().Split('\n');
				}
				if (lines.Length < 4)
				{
					sr.Close();
				}
				MessageBox.Show(lines[4]);
			}
		}

		/// <summary>
		/// UTF-8 bytes to Base64; "hi" gives "aGk=", and Base64Decode reverses it.
		/// </summary>
		public static string Base64Encode(string plainText)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
		}

		public static string Base64Decode(string base64EncodedData)
		{
			byte[] bytes = Convert.FromBase64String(base64EncodedData);
			return Encoding.UTF8.GetString(bytes);
		}

		/// <summary>
		/// The unqualified WebClient here is the nested class, which applies 1100 ms to both the
		/// connect and read timeouts before overwriting config.ini.
		/// </summary>
		private void GetRequestURL(string aURL)
		{
			WebClient web = new WebClient();
			try
			{
				web.Timeout = 1100;
				web.DownloadFile(aURL, Application.StartupPath + "\\config.ini");
			}
			finally
			{
				if (web != null)
				{
					web.Dispose();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager cm = new System.ComponentModel.ComponentResourceManager(typeof(UpDate.frmLoading));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.textPrg = new UpDate.TextProgressBar();
			this.SuspendLayout();
			this.timer1.Interval = 200;
			this.timer1.Tick += new EventHandler(this.Timer1_Tick);
			this.textPrg.Location = new System.Drawing.Point(0, 306);
			this.textPrg.Text = "";
			this.textPrg.Dock = DockStyle.Bottom;
			this.textPrg.Name = "textPrg";
			this.textPrg.progressBarColor = System.Drawing.Color.DodgerBlue;
			this.textPrg.TextColor = System.Drawing.Color.Black;
			this.textPrg.Size = new System.Drawing.Size(426, 26);
			this.textPrg.TabIndex = 0;
			this.textPrg.DisplayMode = ProgressBarDisplayMode.CustomText;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(426, 332);
			base.Controls.Add(this.textPrg);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)cm.GetObject("$this.Icon"));
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Server Update";
			this.Load += new EventHandler(this.FrmLoading_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Applies a 5000 ms timeout to every request this client creates.
		/// </summary>
		private sealed class MyWebClient : WebClient
		{
			protected override WebRequest GetWebRequest(Uri uri)
			{
				WebRequest request = base.GetWebRequest(uri);
				request.Timeout = 5000;
				return request;
			}
		}

		/// <summary>
		/// Shadows System.Net.WebClient inside this form. Timeout defaults to 0, so callers set it
		/// first. The cast requires an http or https URI.
		/// </summary>
		private class WebClient : System.Net.WebClient
		{
			public int Timeout { get; set; }

			protected override WebRequest GetWebRequest(Uri uri)
			{
				WebRequest request = base.GetWebRequest(uri);
				request.Timeout = this.Timeout;
				((HttpWebRequest)request).ReadWriteTimeout = this.Timeout;
				return request;
			}
		}
	}
}
