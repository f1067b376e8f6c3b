/*
 * Holds static state shared by every cultivation form instance: error counters, photo preview
 * sizing and a public switch for editing the map by panning.
 */
using System;
using System.Windows.Forms;


namespace IrisPda.UI
{
    public partial class fmCultivation : Form
    {
        #region "変数"
        /// <summary>
        /// Being static, these counts carry over between form instances and start at zero.
        /// </summary>
        private static Int16 m_CameraExceptionCount = 0;
        private static Int16 m_GpsExceptionCount = 0;
        private static Int16 m_ImageSaveExceptionCount = 0;
        #endregion

        #region"パブリック変数"
        public static bool EditMapByPanning = true;
        #endregion
    }
}
