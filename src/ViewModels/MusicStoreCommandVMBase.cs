/*
 * Holds a command passed in at construction and rejects null with ArgumentNullException, so
 * derived view models always expose a non-null Command.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using System;
    using Evvinor.Interface.Util;
    using Evvinor.MVVM;
    using Evvinor.Plugin.StoreLib.Navigation;
    using System.Windows.Input;

    /// <summary>
    /// Base class of view models that wrap a command.
    /// </summary>
    public abstract class MusicStoreCommandVMBase : MusicStoreVMBase
    {
        public ICommand Command
        {
            // The setter is private, so only this constructor assigns it.
            get;
            private set;
        }

        public MusicStoreCommandVMBase(ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            this.Command = command;
        }
    }
}
