namespace ElvaLor.Client.Native
{
    public class ApplicationState
    {
        /// <summary>
        /// INACTIVE until the application first resumes.
        /// </summary>
        public ApplicationExecutionStateEnum State { get; set; } = ApplicationExecutionStateEnum.INACTIVE;
    }
}
