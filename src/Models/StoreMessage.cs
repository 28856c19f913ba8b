/*
 * Message content that cannot change after construction: every property has a private setter, and
 * the constructors chain so each one builds on the simpler form.
 */
using Evvinor.Plugin.StoreLib.Models;
using System.Windows;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class StoreMessage : IContentsStoreModel
    {
        /// <summary>
        /// Base form: empty title, OK and cancel texts taken from CommonResource.StringResource,
        /// and the cancel button collapsed.
        /// </summary>
        public StoreMessage(string description)
        {
            Title = string.Empty;
            Description = description;
            OKButtonText = CommonResource.StringResource.MS_RES0001;
            CancelButtonText = CommonResource.StringResource.MS_RES0002;
            CancelButtonVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Runs the base form first, so StringResource is still read, then replaces both button
        /// texts and makes the cancel button visible.
        /// </summary>
        public StoreMessage(string description, string okButtonText, string cancelButtonText)
            : this(description)
        {
            OKButtonText = okButtonText;
            CancelButtonText = cancelButtonText;
            CancelButtonVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Sets the title and replaces the Visible state set by the three-argument form; for
        /// example, passing Collapsed gives an OK-only message with custom texts.
        /// </summary>
        public StoreMessage(string title, string description, string okButtonText, string cancelButtonText, Visibility cancelButtonVisibility)
            : this(description, okButtonText, cancelButtonText)
        {
            Title = title;
            CancelButtonVisibility = cancelButtonVisibility;
        }

        public string Description
        {
            get;
            private set;
        }

        public string Title
        {
            get;
            private set;
        }

        public string OKButtonText
        {
            get;
            private set;
        }

        public string CancelButtonText
        {
            get;
            private set;
        }

        public Visibility CancelButtonVisibility
        {
            get;
            private set;
        }
    }
}
