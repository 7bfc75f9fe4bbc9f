/*
 * Sets up message translation for the installed UI language, then runs setup at construction when
 * IsLocked is false and the local-machine registry allows installation: services stop, the view
 * shows, packages unpack, setup completes, and IsConfigured is set last.
 */
using System;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using RadeonPro.Localization;
namespace RadeonPro {

public sealed partial class MainForm : Form
{
    public MainForm ( )
    {
        InitializeComponent ( );

        // The lowercased culture name is passed on; any Dutch culture, such as "nl-BE", becomes
        // just "nl".
        string Locale = System.Globalization.CultureInfo.InstalledUICulture.Name.ToLower ( );

        if ( Locale.StartsWith ( "nl" ) )
            Locale = "nl";

        this.translator = new MyTranslator ( this, "Message", ReadResource ( "!tran.dat" ), Locale );

        // Check if installation is allowed.

        RegistryKey root = Registry.LocalMachine.OpenSubKey ( @"SOFTWARE\RadeonPro" );
        bool installAllowed = false;
        if (root != null)
        {
            // A missing value reads as "no", and only the exact, case-sensitive "yes" allows
            // installation.
            if ((string) root.GetValue ( "AllowInstall", "no" ) == "yes")
               installAllowed = true;
            
            root.Close ( );
        }

        if ( !IsLocked )
        {
            if ( installAllowed )
            {
                StopServices ( );
                this.View ( );
                UnpackDriverPackages ( );
                CompleteSetup ( );
                // Reached only after the setup steps above return.
                IsConfigured = true;
            }
        }
    }

    protected override void
    Dispose ( bool disposing )
    {
        if ( disposing && ( components != null ) )
        {
            components.Dispose ( );
        }
        base.Dispose ( disposing );
    }

    public bool IsEnabled;
    public bool IsLocked;
    public bool IsConfigured;

    MyTranslator translator;
    private System.ComponentModel.IContainer components;
    private Label label1;
    private Button write;
    private Button read;
}
}
