/*
 * Wraps a reply for a client as a status code, message, count and untyped payload, with
 * constructors that fill more or fewer of these.
 */
namespace BraneTia.Entity
{
    public class ToClientJson
    {
        public int status { get; set; }
        public string msg { get; set; }
        public int total { get; set; }
        public object data { get; set; }

        /// <summary>
        /// Leaves status at zero and msg null, and sets total and data to their defaults
        /// explicitly.
        /// </summary>
        public ToClientJson()
        {
            total = 0;
            data = null;
        }

        public ToClientJson(int status, string msg)
        {
            this.status = status;
            this.msg = msg;
            this.total = 0;
            this.data = null;
        }

        public ToClientJson(int status, string msg, object data)
        {
            this.status = status;
            this.msg = msg;
            this.total = 0;
            this.data = data;
        }

        /// <summary>
        /// Only constructor that takes total; every other one sets it to zero.
        /// </summary>
        public ToClientJson(int status, string msg, int total, object data)
        {
            this.status = status;
            this.msg = msg;
            this.total = total;
            this.data = data;
        }

    }

}
