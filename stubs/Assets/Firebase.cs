// Stand-in for the Firebase SDK's start-up dependency check. On Android the check needs Google
// Play services, which this machine does not have, so it answers UnavailableMissing there; on
// any other platform there is nothing to fix and it answers Available.
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableDisabled, UnavailableInvalid, UnavailableMissing, UnavailablePermission, UnavailableUpdating, UnavailableUpdaterequired, UnavailableOther }

    public class FirebaseApp
    {
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            RuntimePlatform platform = Application.platform;
            return Task.Run(() => platform == RuntimePlatform.Android ? DependencyStatus.UnavailableMissing : DependencyStatus.Available);
        }
    }
}
