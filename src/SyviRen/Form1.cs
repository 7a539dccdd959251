using System;
using System.Windows.Forms;

namespace SyviRen
{
    public partial class Form1 : Form
    {
        // One decoder of each kind for the life of the form; every report part reads the decoder's
        // own data definition after each decode call.
        private BusinessLayer.AIS_Decode pAIS_Decode = new BusinessLayer.AIS_Decode();
        private BusinessLayer.EPIRB_Decode pEPIRB_Decode = new BusinessLayer.EPIRB_Decode();
        private BusinessLayer.EPIRB_Decode pEPIRBTEMP_Decode = new BusinessLayer.EPIRB_Decode();
        private BusinessLayer.MFHF_Decode pMFHF_Decode = new BusinessLayer.MFHF_Decode();
        private BusinessLayer.VHF_Decode pVHF_Decode = new BusinessLayer.VHF_Decode();
        private BusinessLayer.NAVTEX_Decode pNAVTEX_Decode = new BusinessLayer.NAVTEX_Decode();
        private BusinessLayer.TELEX_Decode pTELEX_Decode = new BusinessLayer.TELEX_Decode();
        private BusinessLayer.Radar_Sart_Decode pRadar_Sart_Decode = new BusinessLayer.Radar_Sart_Decode();

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            getSettings_Data();
            checkBoxDebugInfo_CheckedChanged(sender, e);
            // Silent start-up check: only a newer version is announced.
            if (CheckForUpdateAtStartupToolStripMenuItem.Checked == true)
            {
                checkForUpdates(0);
            }
        }
    }
}
