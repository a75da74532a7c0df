// Stand-in for Prime31's Etcetera Android plugin: the native alert dialog is a line on the console.
using System;

public static class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton)
	{
		Console.WriteLine("alert " + title + ": " + message + " [" + positiveButton + "]");
	}
}
