using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
public sealed class ReportStrings
{
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal ReportStrings()
    {
    }

    public static ResourceManager GetResourceManager()
    {
        if (resourceMan == null)
        {
            ResourceManager temp = new ResourceManager("Eldevo_Page_Counter.Strings", typeof(ReportStrings).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    public static CultureInfo GetCulture()
    {
        return resourceCulture;
    }

    public static void SetCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    public static string LocalizedTextAbo() { return GetResourceManager().GetString(StringLookup.fu(267077558), resourceCulture); }
    public static string LocalizedTextGp() { return GetResourceManager().GetString(StringLookup.fu(267077544), resourceCulture); }
    public static string SummaryTitle() { return GetResourceManager().GetString(StringLookup.fu(267077587), resourceCulture); }
    public static string BlackAndWhiteLabel() { return GetResourceManager().GetString(StringLookup.fu(267077571), resourceCulture); }
    public static string LocalizedTextGs() { return GetResourceManager().GetString(StringLookup.fu(267077618), resourceCulture); }
    public static string LocalizedTextGt() { return GetResourceManager().GetString(StringLookup.fu(267077602), resourceCulture); }
    public static string LocalizedTextGu() { return GetResourceManager().GetString(StringLookup.fu(267081748), resourceCulture); }
    public static string LocalizedTextGv() { return GetResourceManager().GetString(StringLookup.fu(267081731), resourceCulture); }
    public static string LocalizedTextGw() { return GetResourceManager().GetString(StringLookup.fu(267081776), resourceCulture); }
    public static string LocalizedTextGx() { return GetResourceManager().GetString(StringLookup.fu(267081823), resourceCulture); }
    public static string LocalizedTextGy() { return GetResourceManager().GetString(StringLookup.fu(267081801), resourceCulture); }
    public static string LocalizedTextGz() { return GetResourceManager().GetString(StringLookup.fu(267081847), resourceCulture); }
    public static string LocalizedTextHa() { return GetResourceManager().GetString(StringLookup.fu(267081831), resourceCulture); }
    public static string FullColorLabel() { return GetResourceManager().GetString(StringLookup.fu(267081881), resourceCulture); }
    public static string LocalizedTextHc() { return GetResourceManager().GetString(StringLookup.fu(267081869), resourceCulture); }
    public static string LocalizedTextHd() { return GetResourceManager().GetString(StringLookup.fu(267081915), resourceCulture); }
    public static string LocalizedTextHe() { return GetResourceManager().GetString(StringLookup.fu(267081900), resourceCulture); }
    public static string LocalizedTextHf() { return GetResourceManager().GetString(StringLookup.fu(267081948), resourceCulture); }
    public static string LocalizedTextHg() { return GetResourceManager().GetString(StringLookup.fu(267081934), resourceCulture); }
    public static string LocalizedTextHh() { return GetResourceManager().GetString(StringLookup.fu(267081981), resourceCulture); }
    public static string LocalizedTextHi() { return GetResourceManager().GetString(StringLookup.fu(267081958), resourceCulture); }
    public static string LocalizedTextHj() { return GetResourceManager().GetString(StringLookup.fu(267082005), resourceCulture); }
    public static string TotalPagesLabel() { return GetResourceManager().GetString(StringLookup.fu(267081988), resourceCulture); }
    public static string LocalizedTextHl() { return GetResourceManager().GetString(StringLookup.fu(267082035), resourceCulture); }
    public static string LocalizedTextHm() { return GetResourceManager().GetString(StringLookup.fu(267082020), resourceCulture); }
    public static string LocalizedTextHn() { return GetResourceManager().GetString(StringLookup.fu(267082072), resourceCulture); }
    public static string LocalizedTextHo() { return GetResourceManager().GetString(StringLookup.fu(267082059), resourceCulture); }
    public static string LocalizedTextHp() { return GetResourceManager().GetString(StringLookup.fu(267082108), resourceCulture); }
    public static string LocalizedTextHq() { return GetResourceManager().GetString(StringLookup.fu(267082094), resourceCulture); }
    public static string LocalizedTextHr() { return GetResourceManager().GetString(StringLookup.fu(267082136), resourceCulture); }
    public static string LocalizedTextHs() { return GetResourceManager().GetString(StringLookup.fu(267082172), resourceCulture); }
    public static string LocalizedTextHt() { return GetResourceManager().GetString(StringLookup.fu(267082151), resourceCulture); }
    public static string LocalizedTextHu() { return GetResourceManager().GetString(StringLookup.fu(267082202), resourceCulture); }
    public static string LocalizedTextHv() { return GetResourceManager().GetString(StringLookup.fu(267082191), resourceCulture); }
    public static string LocalizedTextHw() { return GetResourceManager().GetString(StringLookup.fu(267082178), resourceCulture); }
    public static string ReportTitle() { return GetResourceManager().GetString(StringLookup.fu(267082215), resourceCulture); }
    public static string GrayscaleLabel() { return GetResourceManager().GetString(StringLookup.fu(267082260), resourceCulture); }
    public static string LocalizedTextHz() { return GetResourceManager().GetString(StringLookup.fu(267082244), resourceCulture); }
    public static string LocalizedTextIa() { return GetResourceManager().GetString(StringLookup.fu(267082291), resourceCulture); }
    public static string LocalizedTextIb() { return GetResourceManager().GetString(StringLookup.fu(267082276), resourceCulture); }
    public static string LocalizedTextIc() { return GetResourceManager().GetString(StringLookup.fu(267082325), resourceCulture); }
    public static string LocalizedTextId() { return GetResourceManager().GetString(StringLookup.fu(267082312), resourceCulture); }
    public static string LocalizedTextIe() { return GetResourceManager().GetString(StringLookup.fu(267082351), resourceCulture); }
    public static string LocalizedTextIg() { return GetResourceManager().GetString(StringLookup.fu(267082394), resourceCulture); }
    public static string LocalizedTextIh() { return GetResourceManager().GetString(StringLookup.fu(267082372), resourceCulture); }
    public static string LocalizedTextIi() { return GetResourceManager().GetString(StringLookup.fu(267082425), resourceCulture); }
    public static string LocalizedTextIj() { return GetResourceManager().GetString(StringLookup.fu(267082405), resourceCulture); }
    public static string LocalizedTextIk() { return GetResourceManager().GetString(StringLookup.fu(267082451), resourceCulture); }
    public static string LocalizedTextIl() { return GetResourceManager().GetString(StringLookup.fu(267082432), resourceCulture); }
    public static string LocalizedTextIm() { return GetResourceManager().GetString(StringLookup.fu(267082477), resourceCulture); }
    public static string LocalizedTextIo() { return GetResourceManager().GetString(StringLookup.fu(267082524), resourceCulture); }
    public static string LocalizedTextIp() { return GetResourceManager().GetString(StringLookup.fu(267082506), resourceCulture); }
    public static string LocalizedTextIq() { return GetResourceManager().GetString(StringLookup.fu(267082551), resourceCulture); }
    public static string LocalizedTextIr() { return GetResourceManager().GetString(StringLookup.fu(267082591), resourceCulture); }
    public static string LocalizedTextIt() { return GetResourceManager().GetString(StringLookup.fu(267082579), resourceCulture); }
    public static string LocalizedTextIu() { return GetResourceManager().GetString(StringLookup.fu(267082562), resourceCulture); }
    public static string LocalizedTextIv() { return GetResourceManager().GetString(StringLookup.fu(267082608), resourceCulture); }
    public static string LocalizedTextIw() { return GetResourceManager().GetString(StringLookup.fu(267082651), resourceCulture); }
    public static string LocalizedTextIx() { return GetResourceManager().GetString(StringLookup.fu(267082636), resourceCulture); }
    public static string LocalizedTextIy() { return GetResourceManager().GetString(StringLookup.fu(267082685), resourceCulture); }
    public static string LocalizedTextIz() { return GetResourceManager().GetString(StringLookup.fu(267082661), resourceCulture); }
    public static string LocalizedTextJa() { return GetResourceManager().GetString(StringLookup.fu(267082702), resourceCulture); }
    public static string LocalizedTextJb() { return GetResourceManager().GetString(StringLookup.fu(267082746), resourceCulture); }
    public static string TotalDocumentsLabel() { return GetResourceManager().GetString(StringLookup.fu(267082731), resourceCulture); }
    public static string LocalizedTextJd() { return GetResourceManager().GetString(StringLookup.fu(267082779), resourceCulture); }
    public static string LocalizedTextJe() { return GetResourceManager().GetString(StringLookup.fu(267082759), resourceCulture); }
    public static string LocalizedTextJf() { return GetResourceManager().GetString(StringLookup.fu(267082803), resourceCulture); }
    public static string LocalizedTextJg() { return GetResourceManager().GetString(StringLookup.fu(267082846), resourceCulture); }
    public static string LocalizedTextJh() { return GetResourceManager().GetString(StringLookup.fu(267082829), resourceCulture); }
    public static string LocalizedTextJi() { return GetResourceManager().GetString(StringLookup.fu(267082864), resourceCulture); }
    public static string LocalizedTextJj() { return GetResourceManager().GetString(StringLookup.fu(267082906), resourceCulture); }
    public static string LocalizedTextJk() { return GetResourceManager().GetString(StringLookup.fu(267082892), resourceCulture); }
    public static string LocalizedTextJl() { return GetResourceManager().GetString(StringLookup.fu(267082942), resourceCulture); }
    public static string LocalizedTextJm() { return GetResourceManager().GetString(StringLookup.fu(267082928), resourceCulture); }
    public static string LocalizedTextJn() { return GetResourceManager().GetString(StringLookup.fu(267082914), resourceCulture); }
    public static string LocalizedTextJo() { return GetResourceManager().GetString(StringLookup.fu(267082964), resourceCulture); }
    public static string LocalizedTextJp() { return GetResourceManager().GetString(StringLookup.fu(267082950), resourceCulture); }
    public static string LocalizedTextJq() { return GetResourceManager().GetString(StringLookup.fu(267082988), resourceCulture); }
    public static string LocalizedTextJr() { return GetResourceManager().GetString(StringLookup.fu(267083032), resourceCulture); }
    public static string LocalizedTextJs() { return GetResourceManager().GetString(StringLookup.fu(267083070), resourceCulture); }
    public static string LocalizedTextJt() { return GetResourceManager().GetString(StringLookup.fu(267083046), resourceCulture); }
    public static string LocalizedTextJu() { return GetResourceManager().GetString(StringLookup.fu(267083096), resourceCulture); }
    public static string LocalizedTextJv() { return GetResourceManager().GetString(StringLookup.fu(267083076), resourceCulture); }
    public static string LocalizedTextJw() { return GetResourceManager().GetString(StringLookup.fu(267083117), resourceCulture); }
    public static string LocalizedTextJx() { return GetResourceManager().GetString(StringLookup.fu(267083159), resourceCulture); }
    public static string LocalizedTextJy() { return GetResourceManager().GetString(StringLookup.fu(267083145), resourceCulture); }
    public static string LocalizedTextJz() { return GetResourceManager().GetString(StringLookup.fu(267083195), resourceCulture); }
}
