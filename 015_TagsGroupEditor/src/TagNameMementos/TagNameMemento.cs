/*
 * Undo step for renaming a tag. Restore puts the stored name into the tag at row item, position
 * oldValue, and returns a new memento holding the name it replaced, so restoring that memento
 * swaps the names back.
 */
using System.Collections;
using System.Collections.Generic;
using TagsGroupEditor.Mementos;

namespace TagNameMementos
{
	// Опорная точка для переименования сигнала
	internal class TagNameMemento : TagsGroupMemento 
	{
		private object            memento;
		private int               item;
		private int               oldValue;

		// Установка переменных-членов
		public TagNameMemento(int newItem, int oldValue, string memento)
		{
			this.memento   = memento;
			this.item      = newItem;
			this.oldValue  = oldValue;
		}

		// Восстановить
		public override Memento.IMemento<ArrayList> Restore(ArrayList target)
		{
			Memento.IMemento<ArrayList> undo = null;
			TagsGroupEditor.TagsGroupItem configPath;

			// A negative oldValue leaves the tag untouched and returns null, so no reverse step is
			// produced.
			if (oldValue >= 0)
			{
				configPath           = (target[item] as IList<TagsGroupEditor.TagsGroupItem>)[oldValue];
				undo                 = new TagNameMemento(item, oldValue, configPath.TagName);

				configPath.TagName = (string)memento;
			}

			return undo;
		}
	}
}
