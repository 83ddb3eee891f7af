/*
 * Wraps ClickOnce ApplicationDeployment. The version properties return null when the application
 * is not network-deployed. NewVersion queries the deployment server each time it is read.
 */
using System;
using System.Deployment.Application;

namespace WelreTro.Utils {
    public class VersionUtils {
        public static bool IsNetworkDeployed {
            get {
                return ApplicationDeployment.IsNetworkDeployed;
            }
        }

        public static Version CurrentVersion {
            get {
                return ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.CurrentVersion : null;
            }
        }

        public static Version NewVersion {
            get {
                return ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.CheckForDetailedUpdate().AvailableVersion : null;
            }
        }

        public static Exception DoUpdate() {
            // Read outside the try, so when not network-deployed this throws instead of being
            // returned.
            ApplicationDeployment d = ApplicationDeployment.CurrentDeployment;
            try {
                d.Update();
                return null;
            } catch (Exception e) {
                // Update failures are returned to the caller, not thrown; null means success.
                return e;
            }
        }
    }
}
