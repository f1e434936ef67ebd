/*
 * Event argument type that carries no data beyond its EventArgs base.
 */
using System;

public sealed class EmptyEventArgs : System.EventArgs
{
}
