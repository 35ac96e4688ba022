/*
 * Describes a correction history record. The response wraps one item that inherits all the
 * record's fields and adds ids, a user id and create and update times.
 */
namespace ElvaTo.Models.Services.Entities
{
    using System;

    public class CorrectHistoryEntity
    {
        public string fileName { get; set; }
        public string fileMd5 { get; set; }

        /// <summary>
        /// Every new instance starts at 2 unless the caller sets another value.
        /// </summary>
        public int source { get; set; } = 2;

        public string sourceJson { get; set; }
    }

    public class CorrectHistoryResponseEntity : ApiResult
    {
        public CorrectHistoryResponseEntityItem data { get; set; }
    }

    public class CorrectHistoryResponseEntityItem : CorrectHistoryEntity
    {
        public int id { get; set; }
        public int userId { get; set; }
        public DateTime createTime { get; set; }
        public DateTime updateTime { get; set; }
    }
}
