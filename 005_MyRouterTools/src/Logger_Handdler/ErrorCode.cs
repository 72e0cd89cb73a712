namespace Logger_Handdler
{
    public static class ErrorCode
    {
        public enum WriteLoggerFile
        {
            Error = 0,
            Info = 1,
            Wrang = 2,
            Unknown = 3
        }

        public enum WriteLoggerFileStep
        {
            Start = 0,
            End = 1
        }

    }
}
