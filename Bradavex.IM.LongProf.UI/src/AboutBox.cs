/*
 * Fills an about dialog from shared app data and the current licence, and the licence type decides
 * which labels and the order button show. The icon clicks pass fixed addresses to the shell. The
 * order button opens an order dialog modally. On close, the form's dialog result is set from the
 * licence check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Bradavex.IM.LongProf.UI.Licence;

namespace Bradavex.IM.LongProf.UI
{
/// <summary>
/// Form "AboutBox"
/// </summary>

public partial class AboutBox : Form
	{
	/// <summary>
	/// Konstruktor
	/// </summary>
	public AboutBox()
		{
		InitializeComponent();
		this.TopMost = Program.TopMost;
		// Načtu popisky
		this.Text = "O aplikaci " + Common.CommonData.AppName;
		labAppName.Text = Common.CommonData.AppName + " " + Common.CommonData.AppVersion;
		labUserName.Text = LicenseManager.Name;
		labUserCompany.Text = LicenseManager.Firm;
		this.labExpDate.Text = "Platnost do  " + LicenseManager.ExpDate;
		// Each case starts from the designer defaults, so anything a case leaves alone keeps its
		// designer setting. A licence value outside these four keeps the placeholder texts
		// "Licence" and "Message".
		switch (LicenseManager.License)
			{
		case LicenseType.Trial:
			labLicense.Text = "DEMOVERZE";
			this.labUser.Visible = false;
			this.labMessage.Visible = false;
			this.butOrder.Visible = true;
			break;
		// The order button is not hidden here, so an expired demo still shows it. ShowInTaskbar
		// turns on for both expired states, while the designer sets it off.
		case LicenseType.Temporary:
			labLicense.Text = "DEMOVERZE";
			this.labUser.Visible = false;
			this.labMessage.Text = "Platnost demoverze vypršela.";
			this.ShowInTaskbar = true;
			break;
		case LicenseType.Full:
            labLicense.Text = "PLNÁ VERZE";
			this.labMessage.Visible = false;
            this.butOrder.Visible = false;
			break;
		// The user caption and the order button both keep their default visibility here, unlike in
		// the Full case.
		case LicenseType.Expired:
			labLicense.Text = "PLNÁ VERZE";
			this.labMessage.Text = "Platnost plné verze vypršela";
			this.ShowInTaskbar = true;
            break;
            }
		}

	//=======================================================
	/// <summary>
	/// Události
	/// </summary>

	private void pbLicence_Click(object sender, EventArgs e)
		{
        // Otevřu licenční podmínky
        System.Diagnostics.Process.Start("https://vendor.example/podelne-profily/licence/");
		}
	//=========================================================
	private void pbEmail_Click(object sender, EventArgs e)
		{
		// Otevřu email klienta
		System.Diagnostics.Process.Start("mailto:info@vendor.example");
		}
	//=========================================================
	private void pbWeb_Click(object sender, EventArgs e)
		{
		// Otevřu web
		System.Diagnostics.Process.Start("https://vendor.example");
		}
	//==========================================================
	/// <summary>
	/// Otevírá formulář pro výběr licence pro objednávku.
	/// </summary>
	private void butOrder_Click(object sender, EventArgs e)
		{
			OrderForm fr = new OrderForm();
			// Only an OK result closes the about box; cancelling the order dialog leaves it open.
			if (fr.ShowDialog() == DialogResult.OK)
				{
				// Otevřeno správně
				Close();
				}
		}

	//==========================================================
	//Vyvolány události PictureBox po zkřížení myší 
	private void icons_MouseEnter(object sender, EventArgs e)
		{
		((PictureBox)sender).BackColor = Color.Orchid;
		}
	//==========================================================
	private void icons_MouseLeave(object sender, EventArgs e)
		{
		((PictureBox)sender).BackColor = Color.Transparent;
		}
	//==========================================================
	/// <summary>
	/// Uzavření okna
	/// </summary>
	private void AboutBox_FormClosed(object sender, FormClosedEventArgs e)
		{
		// This reads LicenseManager.Ok at close time, not at construction, so it reflects any
		// licence change made through the order dialog.
		DialogResult =  LicenseManager.Ok ? DialogResult.OK : DialogResult.Abort;
		}
	}
}
