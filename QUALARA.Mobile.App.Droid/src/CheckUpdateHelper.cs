/*
 * Holds the constants shared by the update job pieces: the job ID, the extra keys and the
 * broadcast action that carry a job's result to the receiver, and notification channel values. It
 * also provides Context extensions that resolve a JobService type to the ComponentName that
 * JobScheduler needs.
 */
using Android.Content;
using Android.App.Job;
using System;
using Object = Java.Lang.Object;

namespace QUALARA.Mobile.App.Droid
{
    public static class CheckUpdateHelper
    {
        public static readonly ushort JOB_ID = 1;
        public static readonly string UpdateValueKey = "update_value";
        public static readonly string UpdateResultKey = "update_result";
        public static readonly string UpdateJobActionKey = "update_job_action";
        
        public static readonly string CheckUpdateNotificationChannelName = "QUALARA.Android update notifications";
        public static readonly string CheckUpdateNotificationDescription = "Update notifications";
        public static readonly string CheckUpdateNotificationChannelID = "1";
        
        public static JobInfo.Builder CreateJobInfoBuilderForCheckUpdate(this Context context, int value)
        {
            var jobServiceComponentName = context.GetComponentNameForJob<CheckUpdateJob>();
            
            // Uses the literal ID 1, which matches JOB_ID. The builder comes back without
            // constraints, so the caller must add them before calling Build.
            var builder = new JobInfo.Builder(1, jobServiceComponentName);
            return builder;
        }

        public static ComponentName GetComponentNameForJob<T>(this Context context)
            where T : JobService, new()
        {
            // Maps the managed type to its Java peer class, so Android can resolve the service
            // named in the ComponentName.
            var componentClass = Java.Lang.Class.FromType(typeof(T));
            return new ComponentName(context, componentClass);
        }
    }
}
