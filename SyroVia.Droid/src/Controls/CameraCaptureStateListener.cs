/*
 * Forwards the two Camera2 capture-session configuration outcomes to optional delegates that the
 * owner assigns. A delegate left unset means that outcome is ignored.
 */
using System;
using Android.Hardware.Camera2;

namespace SyroVia.Droid.Controls
{
    public class CameraCaptureStateListener : CameraCaptureSession.StateCallback
    {
        public Action<CameraCaptureSession> OnConfigureFailedAction;
        public Action<CameraCaptureSession> OnConfiguredAction;

        public override void OnConfigureFailed(CameraCaptureSession session)
        {
            OnConfigureFailedAction?.Invoke(session);
        }

        public override void OnConfigured(CameraCaptureSession session)
        {
            OnConfiguredAction?.Invoke(session);
        }

        public CameraCaptureStateListener()
        {
        }
    }
}
