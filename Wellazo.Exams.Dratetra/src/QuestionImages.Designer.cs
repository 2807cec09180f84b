using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
internal class QuestionImages
{
    private static ResourceManager resourceManager_0;
    private static CultureInfo cultureInfo_0;

    internal QuestionImages()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
        get
        {
            if (resourceManager_0 == null)
            {
                resourceManager_0 = new ResourceManager("Class2", typeof(QuestionImages).Assembly);
            }
            return resourceManager_0;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
        set
        {
            cultureInfo_0 = value;
        }
    }

    internal static Bitmap Image01
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("01", cultureInfo_0);
        }
    }

    internal static Bitmap Image01Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("01_", cultureInfo_0);
        }
    }

    internal static Bitmap Image01Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("01_s", cultureInfo_0);
        }
    }

    internal static Bitmap Image1Dashes
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("1---", cultureInfo_0);
        }
    }

    internal static Bitmap Image10
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("10", cultureInfo_0);
        }
    }

    internal static Bitmap Image10Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("10_", cultureInfo_0);
        }
    }

    internal static Bitmap Image10Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("10_s", cultureInfo_0);
        }
    }

    internal static Bitmap Image11
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("11", cultureInfo_0);
        }
    }

    internal static Bitmap Image11Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("11_", cultureInfo_0);
        }
    }

    internal static Bitmap Image11Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("11_s", cultureInfo_0);
        }
    }

    internal static Bitmap Image12
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("12", cultureInfo_0);
        }
    }

    internal static Bitmap Image12Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("12_", cultureInfo_0);
        }
    }

    internal static Bitmap Image12Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("12_s", cultureInfo_0);
        }
    }

    internal static Bitmap Image13
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("13", cultureInfo_0);
        }
    }

    internal static Bitmap Image13Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("13_", cultureInfo_0);
        }
    }

    internal static Bitmap Image13Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("13_s", cultureInfo_0);
        }
    }

    internal static Bitmap Image18
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("18", cultureInfo_0);
        }
    }

    internal static Bitmap Image18Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("18_", cultureInfo_0);
        }
    }

    internal static Bitmap Image18Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("18_s", cultureInfo_0);
        }
    }

    internal static Bitmap Image25Level1
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_1", cultureInfo_0);
        }
    }

    internal static Bitmap Image25Level1Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_1_", cultureInfo_0);
        }
    }

    internal static Bitmap Image25Level1Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_1_s", cultureInfo_0);
        }
    }

    internal static Bitmap Image25Level2
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_2", cultureInfo_0);
        }
    }

    internal static Bitmap Image25Level2Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_2_", cultureInfo_0);
        }
    }

    internal static Bitmap Image25Level2Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_2_s", cultureInfo_0);
        }
    }

    internal static Bitmap Image25Level3
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_3", cultureInfo_0);
        }
    }

    internal static Bitmap Image25Level3Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_3_", cultureInfo_0);
        }
    }

    internal static Bitmap Image25Level3Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_3_s", cultureInfo_0);
        }
    }

    internal static Bitmap Image4
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("4", cultureInfo_0);
        }
    }

    internal static Bitmap Image7
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("7", cultureInfo_0);
        }
    }

    internal static Bitmap ImageP1
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p1", cultureInfo_0);
        }
    }

    internal static Bitmap ImageP1Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p1_", cultureInfo_0);
        }
    }

    internal static Bitmap ImageP1Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p1_s", cultureInfo_0);
        }
    }

    internal static Bitmap ImageP2
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p2", cultureInfo_0);
        }
    }

    internal static Bitmap ImageP2Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p2_", cultureInfo_0);
        }
    }

    internal static Bitmap ImageP2Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p2_s", cultureInfo_0);
        }
    }

    internal static Bitmap ImageP3
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p3", cultureInfo_0);
        }
    }

    internal static Bitmap ImageP3Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p3_", cultureInfo_0);
        }
    }

    internal static Bitmap ImageP3Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p3_s", cultureInfo_0);
        }
    }
}
