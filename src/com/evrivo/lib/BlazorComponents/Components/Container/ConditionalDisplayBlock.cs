/*
 * Parameter half of a component that gates its ChildContent on a predicate supplied by the parent.
 */
using Microsoft.AspNetCore.Components;
using System;

namespace com.evrivo.lib.BlazorComponents.Components.Container
{
    /// <summary>
    /// Renders ChildContent only while ShowDataCondition returns true.
    /// </summary>
    public partial class ConditionalDisplayBlock : ComponentBase
    {
        #region PROPERTIES

        /// <summary>
        /// A delegate, so the condition is the parent's own code rather than a stored flag.
        /// </summary>
        [Parameter]
        public Func<bool> ShowDataCondition { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        #endregion PROPERTIES
    }
}
