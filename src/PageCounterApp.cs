using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;

public sealed class PageCounterApp : Application
{
	public int PageLimit = int.MaxValue;

	private LicenseValidator licenseValidator = new LicenseValidator();

	protected override void OnStartup(StartupEventArgs e)
	{
		FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
		bool licenseFlag = false;
		string licenseKey = LicenseKeyStore.ReadKey();
		string message = string.Empty;
		base.OnStartup(e);
		bool isLicensed = licenseValidator.Validate(licenseKey, ref licenseFlag, ref message);
		bool hasStatus = licenseValidator.HasStatus((int)licenseValidator.License.GetStatus(), 4);
		if (hasStatus)
		{
			bool isLimited = licenseValidator.LicenseInfo().Features != 1;
			if (isLimited)
			{
				PageLimit = 9;
			}
			MessageBox.Show(message);
		}
		bool notLicensed = !isLicensed;
		if (notLicensed)
		{
			base.StartupUri = new Uri(StringLookup.Get(267077988), UriKind.Relative);
		}
	}

	[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	[DebuggerNonUserCode]
	public void InitializeComponent()
	{
		base.StartupUri = new Uri(StringLookup.Get(267078027), UriKind.Relative);
	}

	[STAThread]
	[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	[DebuggerNonUserCode]
	public static void Main()
	{
		PageCounterApp app = new PageCounterApp();
		app.InitializeComponent();
		app.Run();
	}
}
