using System;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
  public delegate void ModelLoadedEventHandler(object sender, ModelLoadedCountEventArgs args);

  public class ModelLoadedCountEventArgs : EventArgs
  {
    public int Count
    {
      get;
      set;
    }

    public Enum Priority
    {
      get;
      set;
    }
  }
}
