// Stand-in for android.telephony.TelephonyManager: the stand-in device reports the emulator's all-zero IMEI.
using Android.Content;

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        public static TelephonyManager FromContext(Context context) => new TelephonyManager();
        public string DeviceId => "000000000000000";
    }
}
