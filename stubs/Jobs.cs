// Stand-in for the job status of the SolidFramework PDF-to-Word engine.
namespace SolidFramework.Services.Plumbing;

public enum JobStatus { Pending, Okay, Cancelled, Failed }
