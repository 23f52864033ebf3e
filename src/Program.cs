namespace Jobows;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        ApplicationConfiguration.Initialize();
        // The splash closes itself once its bar is full; the desktop then shows the lock screen.
        Application.Run(new JobowsSplashScreen());
        Application.Run(new Form1());
    }
}
