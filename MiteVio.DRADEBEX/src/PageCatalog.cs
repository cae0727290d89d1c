/*
 * Finds page classes by reflection. Load scans a folder's DRADEBEX assemblies and keeps every type
 * that implements IPage and carries PageDefinition, keyed by each attribute's page ID. PageIds
 * lists the IDs in key order, and TypeOf reads back the attribute's page type. Create builds a
 * page through the type's parameterless constructor and passes on the constructor's own exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX
{
    /// <summary>
    /// プログラムのフォルダにあるページ ([PageDefinition] の付いたクラス)
    /// </summary>
    internal class PageCatalog
    {
        /// <summary>
        /// Keys are ordered by the default string comparer, which is the order the page list shows.
        /// </summary>
        private readonly SortedDictionary<string, Type> pages = new SortedDictionary<string, Type>();

        public IEnumerable<string> PageIds
        {
            get { return this.pages.Keys; }
        }

        public static PageCatalog Load(string folder)
        {
            PageCatalog catalog = new PageCatalog();
            foreach (string file in Directory.GetFiles(folder, "MiteVio.DRADEBEX.*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // When some types in an assembly fail to load, the ones that did load are
                    // still scanned; the failed entries come back as null and are dropped.
                    types = ex.Types.Where(t => t != null).ToArray();
                }
                catch (BadImageFormatException)
                {
                    // A matching file that is not a loadable .NET assembly is skipped without
                    // stopping the scan.
                    continue;
                }
                foreach (Type type in types)
                {
                    foreach (PageDefinitionAttribute definition in type.GetCustomAttributes(typeof(PageDefinitionAttribute), false))
                    {
                        // The first type registered for an ID wins, and a later duplicate is
                        // ignored instead of making Add throw, so the winner depends on file and
                        // type enumeration order.
                        if (typeof(IPage).IsAssignableFrom(type) && !catalog.pages.ContainsKey(definition.Id))
                        {
                            catalog.pages.Add(definition.Id, type);
                        }
                    }
                }
            }
            return catalog;
        }

        public PageType TypeOf(string pageId)
        {
            // Unlike Create, an unknown ID throws KeyNotFoundException here; when the type has
            // several attributes, the first one returned is used.
            Type type = this.pages[pageId];
            return ((PageDefinitionAttribute)type.GetCustomAttributes(typeof(PageDefinitionAttribute), false)[0]).Type;
        }

        /// <summary>
        /// ページを作る。このプログラムにないページなら null。
        /// </summary>
        public IPage Create(string pageId)
        {
            Type type;
            if (!this.pages.TryGetValue(pageId, out type))
            {
                return null;
            }
            try
            {
                return (IPage)Activator.CreateInstance(type);
            }
            catch (TargetInvocationException ex)
            {
                // Reflection wraps the constructor's exception, so it is logged and the inner
                // exception is rethrown. Callers such as PageHostWindow.CreatePage then report the
                // constructor's own message.
                LogSender.SendTraceLog(TraceType.Error, ex.InnerException);
                throw ex.InnerException;
            }
        }
    }
}
