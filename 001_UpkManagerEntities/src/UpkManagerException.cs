/*
 * Declares another memberless type whose only behavior is inherited from ModelBase.
 */
using SOLLENO.Common.Contracts;

namespace UpkManager.Entities {
    public class UpkManagerException : ModelBase {
    }
}
