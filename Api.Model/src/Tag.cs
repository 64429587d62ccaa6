/*
 * Represents a tag whose equality depends only on Name, so distinct Tag objects with the same Name
 * compare equal and hash alike.
 */
using System;

namespace Api.Model
{
    /// <summary>
    /// タグ
    /// </summary>
    public class Tag : IEquatable<Tag>
    {
        /// <summary>
        /// タグ名
        /// </summary>
        public string Name { get; set; }


        public override bool Equals(object obj)
        {
            Tag t = obj as Tag;
            // A null or non-Tag argument is never equal.
            if (t == null) return false;
            return t.Name == this.Name;
        }

        public override int GetHashCode()
        {
            // A null Name hashes to 0, matching Equals, which treats two null Names as equal.
            if (Name != null) return Name.GetHashCode();
            return 0;
        }

        #region IEquatable<Tag>メンバ

        public bool Equals(Tag other)
        {
            if (ReferenceEquals(other, null)) return false;
            return Name == other.Name;
        }

        #endregion
    }
}
