/*
 * Contract for objects with a settable IsActive flag and change event.
 */
using System;

namespace ObreTo.Command
{
    public interface IActiveAware
    {
        bool IsActive { get; set; }
        event EventHandler IsActiveChanged;
    }
}
