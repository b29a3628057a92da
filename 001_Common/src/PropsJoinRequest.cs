/*
 * Requests that a props item, given by id, join a game.
 */
using System;

namespace Common
{
    public class PropsJoinRequest
    {
        public Guid PropsId { get; set; }
        public Guid GameId { get; set; }
    }
}
