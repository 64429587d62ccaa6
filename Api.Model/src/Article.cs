using System;
using System.Collections.Generic;

namespace Api.Model
{
    /// <summary>
    /// APIでやり取りされる記事です。
    /// </summary>
    public class Article
    {
        /// <summary>
        /// 記事のタイトル
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 記事のメイン画像のURL
        /// </summary>
        public string MainImageUri { get; set; }

        /// <summary>
        /// 記事の公開日
        /// </summary>
        public DateTime? PublishDate { get; set; }

        /// <summary>
        /// 記事の更新日
        /// </summary>
        public DateTime? UpdateDate { get; set; }

        /// <summary>
        /// 記事の項目
        /// </summary>
        public IEnumerable<Item> Items { get; set; }

        /// <summary>
        /// タグ
        /// </summary>
        public IEnumerable<Tag> Tags { get; set; }
    }
}
