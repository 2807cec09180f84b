using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
internal class QuestionImages
{
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal QuestionImages()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan == null)
            {
                resourceMan = new ResourceManager("QuestionImages", typeof(QuestionImages).Assembly);
            }
            return resourceMan;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
        set
        {
            resourceCulture = value;
        }
    }

    internal static Bitmap Image01
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("01", resourceCulture);
        }
    }

    internal static Bitmap Image01Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("01_", resourceCulture);
        }
    }

    internal static Bitmap Image01Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("01_s", resourceCulture);
        }
    }

    internal static Bitmap Image1Dashes
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("1---", resourceCulture);
        }
    }

    internal static Bitmap Image10
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("10", resourceCulture);
        }
    }

    internal static Bitmap Image10Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("10_", resourceCulture);
        }
    }

    internal static Bitmap Image10Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("10_s", resourceCulture);
        }
    }

    internal static Bitmap Image11
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("11", resourceCulture);
        }
    }

    internal static Bitmap Image11Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("11_", resourceCulture);
        }
    }

    internal static Bitmap Image11Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("11_s", resourceCulture);
        }
    }

    internal static Bitmap Image12
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("12", resourceCulture);
        }
    }

    internal static Bitmap Image12Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("12_", resourceCulture);
        }
    }

    internal static Bitmap Image12Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("12_s", resourceCulture);
        }
    }

    internal static Bitmap Image13
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("13", resourceCulture);
        }
    }

    internal static Bitmap Image13Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("13_", resourceCulture);
        }
    }

    internal static Bitmap Image13Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("13_s", resourceCulture);
        }
    }

    internal static Bitmap Image18
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("18", resourceCulture);
        }
    }

    internal static Bitmap Image18Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("18_", resourceCulture);
        }
    }

    internal static Bitmap Image18Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("18_s", resourceCulture);
        }
    }

    internal static Bitmap Image25Level1
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_1", resourceCulture);
        }
    }

    internal static Bitmap Image25Level1Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_1_", resourceCulture);
        }
    }

    internal static Bitmap Image25Level1Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_1_s", resourceCulture);
        }
    }

    internal static Bitmap Image25Level2
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_2", resourceCulture);
        }
    }

    internal static Bitmap Image25Level2Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_2_", resourceCulture);
        }
    }

    internal static Bitmap Image25Level2Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_2_s", resourceCulture);
        }
    }

    internal static Bitmap Image25Level3
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_3", resourceCulture);
        }
    }

    internal static Bitmap Image25Level3Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_3_", resourceCulture);
        }
    }

    internal static Bitmap Image25Level3Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("25_3_s", resourceCulture);
        }
    }

    internal static Bitmap Image4
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("4", resourceCulture);
        }
    }

    internal static Bitmap Image7
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("7", resourceCulture);
        }
    }

    internal static Bitmap ImageP1
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p1", resourceCulture);
        }
    }

    internal static Bitmap ImageP1Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p1_", resourceCulture);
        }
    }

    internal static Bitmap ImageP1Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p1_s", resourceCulture);
        }
    }

    internal static Bitmap ImageP2
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p2", resourceCulture);
        }
    }

    internal static Bitmap ImageP2Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p2_", resourceCulture);
        }
    }

    internal static Bitmap ImageP2Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p2_s", resourceCulture);
        }
    }

    internal static Bitmap ImageP3
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p3", resourceCulture);
        }
    }

    internal static Bitmap ImageP3Over
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p3_", resourceCulture);
        }
    }

    internal static Bitmap ImageP3Small
    {
        get
        {
            return (Bitmap)ResourceManager.GetObject("p3_s", resourceCulture);
        }
    }
}
