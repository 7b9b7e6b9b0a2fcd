/*
 * Names the two deployment environments; prod, being zero, is the default.
 */
using System;

namespace GalraNo.Mobile.D2d.CommanEntity.Enum
{
    public enum EnvironmentType
    {
        prod,
        stage
    }
}
