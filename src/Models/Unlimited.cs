/*
 * Declares a package model that adds no members beyond those of PackageBase.
 */
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class Unlimited : PackageBase
    {
    }
}
