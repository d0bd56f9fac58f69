/*
 * Event data made of public fields that the raiser fills in and handlers read; each field starts
 * with a default, such as anonymous output with precalc on.
 */
namespace ZalleRo.FittingApp.Fentanix
{
  using System;
  using AppPlatform = ZalleRo.AppPlatform;

  public class SimpleSavedEventArgs : EventArgs
  {
    /// <summary>
    /// Two flags, both false until set.
    /// </summary>
    public bool[] Hi = new bool[2];
    public bool Db = false;
    public bool RecalcOnly = false;
    public Guid PatientID = Guid.Empty;
    public string OutputBaseName = null;
    public string PatientFilePrefix = null;
    public bool OutputPrecalc = true;
    public bool Anonymous = true;
  }

}
