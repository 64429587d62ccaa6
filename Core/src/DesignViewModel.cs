/*
 * Returns a fixed list of two tags, built anew on every read of Tags.
 */
using System.Collections.Generic;
using Api.Model;

namespace Core
{
	public class DesignViewModel
	{
		public IEnumerable<Tag> Tags
		{
			get
			{
				return new List<Tag>
				       	{
				       		new Tag{Name = "Rss"}, 
				       		new Tag{Name = "Agebe"} 
				       	};
			}
		}
    }
}
