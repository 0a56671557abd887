namespace EVTADOR.Windows.Forms
{
    /// <summary>
    /// Runs SplashForm.HideSplashScreen on the splash form's own thread (SplashScreenController.Hide).
    /// </summary>
    public delegate void HideSplashInvoker();
}
