namespace CyteRo
{
    /// <summary>A support request sent to the CRM API (SendCRMRequest).</summary>
    public class CRMRequest
    {
        public int UtilityId { get; set; }
        public int HaspId { get; set; }
        public string ApplicantName { get; set; }
        public string RequestReason { get; set; }
    }

    /// <summary>The CRM API's answer to a new or cancelled request: the request's id, or why it failed.</summary>
    public class CRMResult
    {
        public bool Successful { get; set; }
        public int Id { get; set; }
        public string FailureReason { get; set; }
    }

    /// <summary>The id of a request whose status is read or that is cancelled.</summary>
    public class CheckRequest
    {
        public int RequestId { get; set; }
    }

    /// <summary>The CRM API's status of a request.</summary>
    public class CheckRequestResult
    {
        public int Status { get; set; }
    }

    /// <summary>The outcome of a cancelled request.</summary>
    public class CancelRequestResult
    {
        public bool Successful { get; set; }
        public string FailureReason { get; set; }
    }
}
