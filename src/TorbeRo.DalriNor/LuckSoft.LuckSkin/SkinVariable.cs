using System.Drawing;

namespace LuckSoft.LuckSkin
{
    /// <summary>
    /// 皮肤变量：控件与窗体共用的颜色，以及软件英文名（自动更新服务按此名查找版本）
    /// </summary>
    public static class SkinVariable
    {
        public static Color LineColor = Color.FromArgb(190, 208, 153);
        public static Color SoftBaseColor = Color.FromArgb(47, 64, 80);
        public static string SoftSkinEnName = "BraneTia";
    }
}
