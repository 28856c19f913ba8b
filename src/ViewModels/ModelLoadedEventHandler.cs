/*
 * Declares the handler type that receives a sender and a ModelLoadedCountEventArgs.
 */
using System;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
  public delegate void ModelLoadedEventHandler(object sender, ModelLoadedCountEventArgs args);
}
