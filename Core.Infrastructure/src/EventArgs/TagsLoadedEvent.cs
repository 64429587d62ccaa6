/*
 * Composite event that carries a collection of Tag objects to subscribers.
 */
using Microsoft.Practices.Composite.Presentation.Events;
using System.Collections.Generic;
using Api.Model;

namespace Core.Infrastructure.EventArgs
{
	public class TagsLoadedEvent : CompositePresentationEvent<IEnumerable<Tag>>
	{
	}
}
