/*
 * Declares a memberless entity type; all its behavior comes from ModelBase.
 */
using SOLLENO.Common.Contracts;

namespace UpkManager.Entities {
    public class UpkFile : ModelBase {

    }
}
