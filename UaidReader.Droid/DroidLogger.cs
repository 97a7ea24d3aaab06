/*
 * Supplies a LoggerBase whose Log override has an empty body, so messages passed to it produce no
 * output.
 */
using UaidReader.Abstraction;

using Android;
using Android.Util;
using UaidReader.Logger;

namespace UaidReader.Droid
{
    class DroidLogger : LoggerBase
    {
        public override void Log(string message)
        {

        }
    }
}
