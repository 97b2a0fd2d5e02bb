using System.Windows.Forms;
using GarriNix.StickGangWriter.ComponentModel;
using GarriNix.StickGangWriter.Setup.enumType;

namespace GarriNix.StickGangWriter.Setup {
    /// <summary>
    /// ニューフローNECEL用プロパティホルダクラス
    /// </summary>
    internal abstract class PropertyHolderNecelNewFlow: PropertyHolder {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal PropertyHolderNecelNewFlow() {}
    }
}
