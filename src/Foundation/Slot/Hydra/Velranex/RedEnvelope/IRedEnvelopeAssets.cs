namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RedEnvelope
{
    // Provides access to the assets associated with the Red Envelope Bonus.
    public interface IRedEnvelopeAssets
    {
		// Get left envelope sprite.
		PhantomSprite LeftEnvelopeSprite { get; }

        // Get right envelope sprite.
        PhantomSprite RightEnvelopeSprite { get; }

        // Get queued action for the red envelope bonus
        IQueuedAction RedEnvelopeBonusActions { get; }

        // Retrieves the Free Spins Awarded Font.
        PhantomSprite TallyTextSprite { get; }

        // Retrieves the Number associated with the Free Spins Awarded font.
        TextStringSetter RedTallyTextSetter { get; }

        // Retrieves the sprite manager for the entire bonus.
        SpriteManager RedEnvelopeSpriteManager { get; }
    }
}
